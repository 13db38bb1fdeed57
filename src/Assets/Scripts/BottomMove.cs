/*
 * Scrolls the first 25 children of this object, which Start caches and so requires, toward
 * negative z by 0.05 per physics step; a child reaching z of -5 gets one Rigidbody, so physics
 * drops it.
 */
using UnityEngine;

public class BottomMove : MonoBehaviour {

    public GameObject[] bottom;

    private void Start()
    {
        bottom = new GameObject[25];

        for (int i = 0; i < 25; i++)
        {
            bottom[i] = gameObject.transform.GetChild(i).gameObject;
        }
    }

    private void FixedUpdate()
    {
        for (int i = 0; i < 25; i++)
        {
            bottom[i].transform.position = new Vector3(bottom[i].transform.position.x, bottom[i].transform.position.y, bottom[i].transform.position.z - 0.05f);

            if (bottom[i].transform.position.z <= -5 && !bottom[i].GetComponent<Rigidbody>())
                bottom[i].AddComponent<Rigidbody>();
        }
    }
}
