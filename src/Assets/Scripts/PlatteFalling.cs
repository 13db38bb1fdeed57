/*
 * Makes randomly chosen floor plates warn, drop and later return, on a schedule that tightens the
 * longer the level runs. Start fills zufälligeBodenplatte with distinct children in random order.
 * FixedUpdate moves each slot through status 0 idle, 1 warning while tinted toward red, 2 falling
 * one unit per step until below -50, and 3 waiting and then rising back to y 0. uniTimer counts
 * fixed steps and slowly shifts three intervals.
 */
using UnityEngine;

public class PlatteFalling : MonoBehaviour {

    const int anzahlPlatten = 100;
    int randomIndex;
    GameObject[] zufälligeBodenplatte = new GameObject[anzahlPlatten];
    /// <summary>
    /// Fixed steps between trigger attempts; drops by one every 37 steps down to 1.
    /// </summary>
    float einflussZeit1 = 20; // wird runtergezählt
    /// <summary>
    /// Warning length in fixed steps; drops by one every 30 steps down to 50.
    /// </summary>
    float einflussZeit2 = 200; // wird runtergezählt
    /// <summary>
    /// Wait threshold for a fallen plate; starts at 0 and rises by one every 75 steps up to 200.
    /// </summary>
    float einflussZeit3;
    float uniTimer;
    int[] status = new int[anzahlPlatten];
    float[] timer = new float[anzahlPlatten];

  

    // Use this for initialization
    void Start () {
        // On a duplicate child, i-- and the loop's i++ redraw the same slot; GetChild indices
        // reach 99, so the object needs at least 100 children.
        for (int i = 0; i < anzahlPlatten; i++)
        {
            randomIndex = Random.Range(0, anzahlPlatten);
            zufälligeBodenplatte[i] = gameObject.transform.GetChild(randomIndex).gameObject; 
            for (int j = 0; j < i; j++)
            {
                if (zufälligeBodenplatte[j] == zufälligeBodenplatte[i])
                {
                    i--;
                }
            }
        }
    }

    void FixedUpdate()
    {

        randomIndex = Random.Range(0, anzahlPlatten);

        uniTimer++;

        if (uniTimer % 37 == 0 && einflussZeit1 > 1)
        {
            einflussZeit1--;

        }

        if (uniTimer % 30 == 0 && einflussZeit2 > 50)
        {
            einflussZeit2--;

        }

        if (uniTimer % 75 == 0 && einflussZeit3 < 200)
        {
            einflussZeit3++;
        }

        // A plate is triggered only on multiples of einflussZeit1 and only if the random slot is
        // idle, so some attempts pick nothing.
        if (uniTimer % einflussZeit1 == 0 && uniTimer != 0 && status[randomIndex] == 0)
        {
            status[randomIndex] = 1;
        }

        for (int i = 0; i < anzahlPlatten; i++)
        {

            if (status[i] == 1)
            {
                // At einflussZeit2 of 200, timer grows 0.0025 per step and reaches 0.5 after about
                // 200 steps, fading the colour from white to (1, 0.5, 0.5).
                timer[i] = timer[i] + (0.5f / einflussZeit2);
                zufälligeBodenplatte[i].GetComponent<Renderer>().material.color = new Color(1, 1f - timer[i], 1f - timer[i]);
            }

            if (timer[i] >= .5 && status[i] == 1)
            {
                status[i] = 2;
                zufälligeBodenplatte[i].GetComponent<Renderer>().material.color = new Color(1, 1, 1);
                timer[i] = 0;
            }

            if (zufälligeBodenplatte[i].transform.position.y >= -50 && status[i] == 2)
            {
                zufälligeBodenplatte[i].transform.position = new Vector3(zufälligeBodenplatte[i].transform.position.x, zufälligeBodenplatte[i].transform.position.y - 1, zufälligeBodenplatte[i].transform.position.z);
            }

            // While the plate is below -50 the wait counter grows by one per step.
            if (zufälligeBodenplatte[i].transform.position.y < -50)
            {
                status[i] = 3;
                timer[i] = timer[i] + 1;
            }

            if (status[i] == 3 && uniTimer % 75 == 0 && einflussZeit3 < 200)
            {
                timer[i]++;
            }

            // Once the counter reaches einflussZeit3 it no longer drops, so the rise continues up
            // to y 0.
            if (zufälligeBodenplatte[i].transform.position.y < 0 && status[i] == 3 && (timer[i] >= einflussZeit3))
            {
                zufälligeBodenplatte[i].transform.position = new Vector3(zufälligeBodenplatte[i].transform.position.x, zufälligeBodenplatte[i].transform.position.y + 1, zufälligeBodenplatte[i].transform.position.z);
            }

            if (zufälligeBodenplatte[i].transform.position.y >= 0 && status[i] == 3)
            {
                timer[i] = 0;
                status[i] = 0;
            }
        }
    }
}
