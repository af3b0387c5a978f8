/*
 * Storage that places sortable objects into fixed slot transforms and checks whether the stored
 * objects belong to the accepted families. Each stored object records its storage and its slot
 * index, so it can later be removed by position.
 */
using UnityEngine;

public class InteractableStockageObject : InteractableObject
{
    public Transform[] slots;
    public InteractableObject[] objects;

    public int[] goodAnswers;

    // Start is called before the first frame update
    void Start()
    {
        // The objects array matches slots in length, so index i in one lines up with index i in
        // the other.
        objects = new InteractableObject[slots.Length];
    }

    public bool AddObject(SortableInteractObject obj)
    {
        for (int i = 0; i < objects.Length; i++)
        {
            if(objects[i] == null)
            {
                objects[i] = obj;
                obj.gameObject.transform.position = slots[i].position;
                obj.gameObject.transform.rotation = slots[i].rotation;
                obj.gameObject.SetActive(true);
                obj.stockage = this;
                obj.stockPosition = i;
                Debug.Log(System.Linq.Enumerable.Contains(goodAnswers,obj.FamilleID)); //au cas où c'est vrai
                return true;
            }
        }
        return false;
    }

    public void RemoveObject(SortableInteractObject obj)
    {
        // Uses the slot index recorded by AddObject, so the object must currently be in this
        // storage.
        objects[obj.stockPosition] = null;
        obj.stockPosition = 0;
        obj.stockage = null;
    }

    //return true if every object is in the good spot
    public bool TestAnswers()
    {
        // Empty slots are skipped, so a storage with no objects passes.
        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i] != null)
            {
                if (!System.Linq.Enumerable.Contains(goodAnswers, objects[i].FamilleID))
                {
                    return false;
                }
            }
        }
        return true;
    }

}
