/*
 * Spawns rows and single obstacles from four template children far below the play area, raises
 * them to height 0, then slides them toward negative z and lets physics drop them past z of -5.
 * Clones fill a ring of 500 slots, and each reuse destroys the old occupant. uniTimer drives
 * difficulty: einflussZeit1 sets how sparse rows are, and phase picks the template and the x
 * positions of single obstacles.
 */
using UnityEngine;

public class MoveAndFall : MonoBehaviour {

    private GameObject[] wallObjekt;
    private GameObject[] cloneObjekt;
    private int cloneNr;
    private int anzahlAktuelleCloneNr;
    private float uniTimer;
    private int phase = 1;
    private int objectRandom;
    private int ausschlussRandom;
    private float x;
    private float einflussZeit1 = 1;
    private float einflussZeit2 = 1000;
    private float einflussZeit3 = 2000;

    private void Start()
    {
        wallObjekt = new GameObject[4];
        // cloneNr wraps only at the start of FixedUpdate, so a row begun at slot 499 writes up to
        // slot 518; the extra 20 slots hold that overflow.
        cloneObjekt = new GameObject[500 + 20];
        
        for (int i = 0; i < 4; i++)
        {
            wallObjekt[i] = gameObject.transform.GetChild(i).gameObject;
        }
    }

    private void FixedUpdate()
    {
        if (cloneNr >= 500)
        {
            cloneNr = 0;
        }

        uniTimer++;

        // Every 200 ticks the row threshold rises by 1 up to 12, and on multiples of 2000 up to
        // 18.
        if (uniTimer%200 == 0 && uniTimer % 2000 != 0 && einflussZeit1 < 12)
            einflussZeit1++;

        if (uniTimer % 2000 == 0 && einflussZeit1 < 18)
            einflussZeit1++;

        if (uniTimer == einflussZeit2 && phase == 1)
        {
            phase = 2;
            einflussZeit1 = 3;
        }
        // At tick 2000 the increment above runs first, then this reset to 5 overrides it.
        if (uniTimer == einflussZeit3)
        {
            phase = 3;
            einflussZeit1 = 5;
        }

        if (uniTimer%20 == 0)
        {
            objectRandom = Random.Range(0, 2);

            switch (objectRandom)
            {
                case 0:
                    for (int i = 0; i < 20; i++)
                    {
                        ausschlussRandom = Random.Range(0, 20);

                        // A column gets a block when a roll in 0..19 reaches the threshold, so
                        // with threshold 5 each column is filled with chance 15/20.
                        if (ausschlussRandom >= einflussZeit1)
                        {
                            if (cloneNr < cloneObjekt.Length)
                            {
                                Destroy(cloneObjekt[cloneNr]);
                            }

                            cloneObjekt[cloneNr] = Instantiate(wallObjekt[0].transform.gameObject, new Vector3(i * 1 - 9.5f, -50, 15), wallObjekt[0].transform.rotation);
                            cloneNr++;

                            if (anzahlAktuelleCloneNr < cloneNr)
                                anzahlAktuelleCloneNr = cloneNr;
                        }
                    }
                    break;

                case 1:
                    Destroy(cloneObjekt[cloneNr]);

                    if (phase == 1)
                    {
                        // Phase 1 gives x of -2.5 or 2.5, phase 2 five positions from -5 to 5, and
                        // phase 3 seven positions from -7.5 to 7.5, all in steps of 2.5.
                        x = Random.Range(1, 3) * 5 - 7.5f;
                        cloneObjekt[cloneNr] = Instantiate(wallObjekt[1].transform.gameObject, new Vector3(x, -50, 15), wallObjekt[1].transform.rotation);
                        cloneNr++;

                        if (anzahlAktuelleCloneNr < 500)
                            anzahlAktuelleCloneNr++;
                    }

                    else if (phase == 2)
                    {
                        x = Random.Range(1, 6) * 2.5f - 7.5f;
                        cloneObjekt[cloneNr] = Instantiate(wallObjekt[2].transform.gameObject, new Vector3(x, -50, 15), wallObjekt[2].transform.rotation);
                        cloneNr++;

                        if (anzahlAktuelleCloneNr < 500)
                            anzahlAktuelleCloneNr++;
                    }

                    else
                    {
                        x = Random.Range(0, 7) * 2.5f - 7.5f;
                        cloneObjekt[cloneNr] = Instantiate(wallObjekt[3].transform.gameObject, new Vector3(x, -50, 15), wallObjekt[3].transform.rotation);
                        cloneNr++;

                        if (anzahlAktuelleCloneNr < 500)
                            anzahlAktuelleCloneNr++;
                    }
                    break;

                default:
                    print("wurde hier etwa gehackt?");
                    break;
            }
        }

        // anzahlAktuelleCloneNr limits the loop to slots filled so far.
        for (int i = 0; i < anzahlAktuelleCloneNr; i++)
        {
            // Clones start at y -50 and rise 0.5 per tick, reaching 0 after 100 ticks, and only
            // then slide; one spawned at z 15 needs 400 ticks to reach -5.
            if (cloneObjekt[i].transform.position.y < 0 && cloneObjekt[i].transform.position.z >= -3)
            {
                cloneObjekt[i].transform.position = new Vector3(cloneObjekt[i].transform.position.x, cloneObjekt[i].transform.position.y + 0.5f, cloneObjekt[i].transform.position.z);
            }
            else
                cloneObjekt[i].transform.position = new Vector3(cloneObjekt[i].transform.position.x, cloneObjekt[i].transform.position.y, cloneObjekt[i].transform.position.z - 0.05f);

            if (cloneObjekt[i].transform.position.z <= -5 && !cloneObjekt[i].GetComponent<Rigidbody>())
                cloneObjekt[i].AddComponent<Rigidbody>();
        }
    }
}
