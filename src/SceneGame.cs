using UnityEngine;

/// <summary>
/// Base for mini-games: StartGame registers this game as GameManager's current game and EndGame
/// clears it, while the selection and validation hooks do nothing by default.
/// </summary>
public abstract class SceneGame : MonoBehaviour
{

    public virtual void StartGame()
    {
        GameManager.Instance.currentGame = this;
    }

    public virtual void EndGame()
    {
        GameManager.Instance.currentGame = null;
    }

    public virtual void SelectInteractableObject(InteractableObject obj)
    {

    }

    public virtual void Validation()
    {

    }

}
