/*
 * Shows one key icon per zone in QuestionDataBase and plays the unlock animation on each key in
 * turn as UnlockedKey is called.
 */
using UnityEngine;

public class KeyPanel : MonoBehaviour
{
    [SerializeField] private GameObject keyReference;

    GameObject[] keys;

    int currentUnlockZones = 0;

    private static KeyPanel instance;
    public static KeyPanel Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        keys = new GameObject[QuestionDataBase.Instance.zones.Length];
        // The scene's existing key fills slot 0, and the others are cloned under this panel.
        keys[0] = keyReference;

        for (int i = 1; i < keys.Length; i++)
        {
            keys[i] = Instantiate(keyReference, transform);
        }

    }

    private void OnDestroy()
    {
        // Clears the static reference so it does not point to a destroyed panel.
        instance = null;
    }

    public void UnlockedKey()
    {
        keys[currentUnlockZones].GetComponent<Animator>().SetTrigger("Play");
        currentUnlockZones++;
    }
}
