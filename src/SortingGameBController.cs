/*
 * Runs a sorting mini-game in which the player carries objects one at a time between a table and
 * storage containers. Start records each object's rest pose and hides the objects unless gameplay
 * is already Tri. StartGame, also bound to P outside Tri, shows the objects and counts those left
 * to sort. SelectInteractableObject handles clicks: a carried object goes back to the table or
 * into a container, and a clicked sortable object is picked up, leaving its container if it was in
 * one. When the count reaches zero the shared validation button appears, and Validation checks
 * each container's answers.
 */
using System.Linq;
using UnityEngine;

public class SortingGameBController : SceneGame
{
    [SerializeField] private InteractableObject[] objects;
    [SerializeField] private Vector3[] objectsInitialPositions;
    [SerializeField] private Quaternion[] objectsInitialRotations;

    [SerializeField] private GameObject[] ToHideObjects;

    [SerializeField] private InteractableStockageObject[] stockObjects;
    [SerializeField] private InteractableObject table;

    /// <summary>
    /// Number of objects still outside any container; reaching zero shows the validation button.
    /// </summary>
    private int objectsToSort;

    public bool GameActive;

    // Start is called before the first frame update
    void Start()
    {
        // Rest poses are captured at scene start, replacing any serialized arrays, and stay
        // indexed in step with objects.
        objectsInitialPositions = new Vector3[objects.Length];
        objectsInitialRotations = new Quaternion[objects.Length];

        for (int i = 0; i < objects.Length; i++)
        {
            objectsInitialPositions[i] = objects[i].transform.position;
            objectsInitialRotations[i] = objects[i].transform.rotation;
        }

        // If the scene already starts in Tri gameplay, the objects are left visible, though
        // GameActive stays false until StartGame.
        if (GameManager.Instance.gameplay != GameManager.GameplayType.Tri) 
        {
            GameActive = false;
            SetActiveObjects(false);
        }
    }

    private void Update()
    {
        // P starts a run only outside Tri gameplay, so pressing it during a run does not restart
        // or recount.
        if (GameManager.Instance.gameplay != GameManager.GameplayType.Tri)
        {
            if (Input.GetKeyDown(KeyCode.P))
            {
                StartGame();
            }
        }
    }

    public override void StartGame()
    {
        base.StartGame();
        GameManager.Instance.gameplay = GameManager.GameplayType.Tri;
        // Only the objects not already in a container count, since objects stored in an earlier
        // run stay there.
        objectsToSort = objects.Count(o => ((SortableInteractObject)o).stockage == null);
        // The count above casts every entry of objects to SortableInteractObject; with five
        // objects and two still stored, objectsToSort starts at three.
        GameActive = true;
        SetActiveObjects(true);

        // These objects stay hidden for the whole run and are shown again by EndGame.
        if (ToHideObjects!=null) 
        {
            foreach (GameObject obj in ToHideObjects)
            {
                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Cancels without validation: objects go back to their rest poses out of their containers, a
    /// carried object is shown again and dropped from the inventory, and the game ends.
    /// </summary>
    public void StopGame()
    {
        GameManager.Instance.gameplay = GameManager.GameplayType.Exploration;
        // Poses are restored first, then the loop empties every container, so the next StartGame
        // counts all objects again.
        ResetAllObjectsPositions();
        foreach (SortableInteractObject sObj in objects)
            if (sObj.stockage != null)
                sObj.stockage.RemoveObject(sObj);
        // The validation button belongs to GameManager and is shared, so it is hidden explicitly
        // here.
        GameManager.Instance.gameValidationButton.SetActive(false);

        // The carried object is reactivated before it leaves the inventory, as dropping it on the
        // table also does.
        if (GameManager.Instance.stockedObject)
        {
            GameManager.Instance.stockedObject.gameObject.SetActive(true);
            GameManager.Instance.RemoveObjectInInventory();
        }

        GameActive = false;
        SetActiveObjects(false);
        EndGame();
    }

    /// <summary>
    /// Ends a run without touching poses or containers; Validation calls it, so stored objects
    /// remain stored for the next StartGame.
    /// </summary>
    public override void EndGame()
    {
        base.EndGame();
        GameManager.Instance.gameplay = GameManager.GameplayType.Exploration;

        if (ToHideObjects != null)
        {
            foreach (GameObject obj in ToHideObjects)
            {
                obj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows or hides all sortable objects at once; called from Start, StartGame and StopGame.
    /// </summary>
    public void SetActiveObjects(bool value)
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Relies on the rest poses captured in Start, matched index for index with objects.
    /// </summary>
    public void ResetAllObjectsPositions()
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].transform.position = objectsInitialPositions[i];
            objects[i].transform.rotation = objectsInitialRotations[i];
        }
    }

    /// <summary>
    /// Both checks run on the same click. The pick-up check reads stockedObject after the drop
    /// branches, so a drop that empties the hands happens before any pick-up is considered.
    /// </summary>
    public override void SelectInteractableObject(InteractableObject obj)
    {
        if (GameManager.Instance.stockedObject != null && obj == table)
        {
            // Linear search for the carried object's index in the pose arrays; it returns -1 if
            // that object is not in objects.
            int GetObjectID()
            {
                for (int o = 0; o < objects.Length; o++)
                {
                    if (objects[o] == GameManager.Instance.stockedObject)
                        return o;
                }
                return -1;
            }

            int objectID = GetObjectID();
            // Dropping on the table returns the object to its own rest pose, not to where the
            // table was clicked.
            GameManager.Instance.stockedObject.transform.position = objectsInitialPositions[objectID];
            GameManager.Instance.stockedObject.transform.rotation = objectsInitialRotations[objectID];

            GameManager.Instance.stockedObject.gameObject.SetActive(true);
            GameManager.Instance.RemoveObjectInInventory();
        }
        else if (GameManager.Instance.stockedObject != null && stockObjects.Contains(obj))
        {
            // AddObject decides whether the container accepts the object; if it refuses, nothing
            // changes and the object stays carried.
            if ((obj as InteractableStockageObject).AddObject(GameManager.Instance.stockedObject as SortableInteractObject))
            {
                // For example, with three objects to sort, the third accepted drop takes the count
                // from 1 to 0 and shows the validation button.
                objectsToSort--;

                if (objectsToSort == 0)
                {
                    GameManager.Instance.gameValidationButton.SetActive(true);
                }

                GameManager.Instance.RemoveObjectInInventory();
                SetStockagesInteractable(false);
            }
        }

        // Only objects with FamilleID from 20 to 24 inclusive can be picked up, and the cast below
        // requires them to be SortableInteractObject.
        if (GameManager.Instance.stockedObject==null && obj.FamilleID >= 20 && obj.FamilleID<=24)
        {
            SortableInteractObject sObj = ((SortableInteractObject)obj);

            // Taking an object back out of a container raises the count again and hides the
            // validation button, since sorting is no longer complete.
            if (sObj.stockage != null)
            {
                objectsToSort += 1;
                if(GameManager.Instance.gameValidationButton.activeSelf)
                    GameManager.Instance.gameValidationButton.SetActive(false);
                sObj.stockage.RemoveObject(sObj);
            }

            GameManager.Instance.AddObjectInInventory(obj);
            SetStockagesInteractable(true);
            
        }
    }

    /// <summary>
    /// Switches every container between layer 6, set while an object is carried, and the default
    /// layer 0.
    /// </summary>
    private void SetStockagesInteractable(bool value)
    {
        foreach (InteractableStockageObject stockObj in stockObjects)
        {
            stockObj.gameObject.layer = value ? 6 : 0;
        }
    }

    /// <summary>
    /// EndGame runs before the checks, so the run ends whether or not they pass. The loop stops at
    /// the first container whose TestAnswers fails, and the outcome is only logged.
    /// </summary>
    public override void Validation()
    {
        EndGame();

        for (int i = 0; i < stockObjects.Length; i++)
        {
            if (!stockObjects[i].TestAnswers())
            {
                Debug.Log("Echec");
                return;
            }
        }

        Debug.Log("Succès");
    }

}
