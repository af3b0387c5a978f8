/*
 * Cycles through objects, keeping exactly one active, and shows that object's name in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;

    private int m_CurrentActiveObject;

    private void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }
    public void NextCamera()
    {
        // Wraps to the first object after the last one; with three objects, index 2 goes to 0.
        int nextactiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveObject);
        }

        m_CurrentActiveObject = nextactiveObject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
