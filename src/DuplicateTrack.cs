/*
 * Spawns road ahead of the car. Each time the car enters this trigger, it adds one to
 * GameManager.noDuplicate and spawns one random section, or two while that count is at most 3.
 */
using UnityEngine;

public class DuplicateTrack : MonoBehaviour
{
    public GameObject track;
    public GameObject track2;
    public GameObject track3;
    public GameObject track4;
    public GameObject track5;
    public GameObject track6;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Car")
        {
            GameManager.instance.noDuplicate++;
            MultipleTrack();
            if (GameManager.instance.noDuplicate <= 3)
            {
                MultipleTrack();

            }
        }
    }
    public void MultipleTrack()
    {
        // x is shared by every DuplicateTrack, so each section goes one slot above the last one
        // spawned anywhere; when x goes from 4 to 5, the section lands at base y + 55.
        GameManager.instance.x++;
        Debug.Log("OK");
        // Sections are stacked 11 units apart up the road, from the prefab's base height.
        Vector3 position = new Vector3(track.transform.position.x, track.transform.position.y + 11 * GameManager.instance.x, track.transform.position.z);
        // The integer Random.Range excludes its upper bound, so n runs from 1 to 6, one value for
        // each track field.
        int n = Random.Range(1, 7);
        Debug.Log(n);
        if (n == 1)
        {
            Instantiate(track, position, track.transform.rotation);
        }
        else if (n == 2)
        {
            Instantiate(track2, position, track2.transform.rotation);
        }
        else if (n == 3)
        {
            Instantiate(track3, position, track2.transform.rotation);
        }
        else if (n == 4)
        {
            Instantiate(track4, position, track2.transform.rotation);
        }
        else if (n == 5)
        {
            Instantiate(track5, position, track2.transform.rotation);
        }
        else if (n == 6)
        {
            Instantiate(track6, position, track2.transform.rotation);
        }
    }
}
