using UnityEngine;

/// <summary>
/// A challenge that EndChallengePanel closes: failures in a row are counted as KIMGame counts them,
/// and a won or passed initiatic game validates the zone.
/// </summary>
public abstract class ChallengePanel : Panel, IChallenge
{
    protected bool initiaticGame;
    private int errorsNumber;

    protected void Success()
    {
        errorsNumber = 0;
        EndChallengePanel.Instance.OpenPanel(this, true, false);
    }

    protected void Fail()
    {
        errorsNumber++;
        EndChallengePanel.Instance.OpenPanel(this, false, errorsNumber >= 3);
    }

    public abstract void Restart();

    public void Pass()
    {
        errorsNumber = 0;
        if (initiaticGame)
        {
            ValidateZone();
        }
    }

    public void Quit(bool victory)
    {
        if (victory && initiaticGame)
        {
            ValidateZone();
        }
        gameObject.SetActive(false);
    }

    private void ValidateZone()
    {
        ValidationPopUp.Instance.Open();
        GameManager.Instance.lastUnlockedZone.ZoneValidation();
    }
}
