/*
 * Drops cubes onto 80 child slabs, stacking them into towers. The status array drives each slot: 0
 * idle, 1 queued single cube, 5 queued pattern, 2 falling. Each physics tick queues slots, spawns
 * a cube with a coloured top plane and a red underside plane (the colour CrushPlayer reacts to),
 * lowers falling pieces to their tower height, and clears pieces and slabs that end up below the
 * lowest tower. Spawn interval and fall speed tighten as uniTimer grows.
 */
using UnityEngine;

public class CubeFalling : MonoBehaviour {

    public int randomIndex;
    public int randomIndexNeo;
    public GameObject[] zufälligeBodenplatte;
    public GameObject[] zufälligerWürfel;
    public GameObject[] planeüberWürfel;
    public GameObject[] tödlichePlane;
    public GameObject Player;
    public float fallSpeed;
    /// <summary>
    /// cubeTürme is the height a slot will have once its current cube lands; actualTürme takes that
    /// value only when the slot is not falling, so it lags during a fall.
    /// </summary>
    public float[] cubeTürme;
    public float[] actualTürme;
    public float höchsterTurm;
    public float kleinsterTurm;
    public float abstandMaxMinTurm;
    public float uniTimer;
    public int[] status;
    private bool wdh;

    /// <summary>
    /// einflussZeit1 is the tick interval between single spawns, einflussZeit2 the fall step per
    /// tick, einflussZeit3 the tick when pattern spawns start.
    /// </summary>
    private float einflussZeit1 = 25;
    private float einflussZeit2 = 0.05f;
    private float einflussZeit3 = 2000;
    private int anzahlCubes = 80;

    private void Start()
    {
        status = new int[anzahlCubes];
        cubeTürme = new float[anzahlCubes];
        actualTürme = new float[anzahlCubes];
        zufälligeBodenplatte = new GameObject[anzahlCubes];
        zufälligerWürfel = new GameObject[anzahlCubes];
        planeüberWürfel = new GameObject[anzahlCubes];
        tödlichePlane = new GameObject[anzahlCubes];

        for (int i = 0; i < anzahlCubes; i++)
        {
            zufälligeBodenplatte[i] = gameObject.transform.GetChild(i).gameObject;
        }
    }

    void FixedUpdate () {
        print(uniTimer);

        randomIndex = Random.Range(0, anzahlCubes);
        uniTimer++;

        // Every 74 ticks the interval shortens by 1 down to 2; every 100 ticks the fall step grows
        // by 0.002, so going from 0.05 to 0.15 takes about 50 increases.
        if (uniTimer%74 == 0 && einflussZeit1 > 2)
            einflussZeit1--;
        if (uniTimer%100 == 0 && einflussZeit2 < 0.15f)
            einflussZeit2 = einflussZeit2 + 0.002f;

        // While towers differ by more than 2, re-roll until the pick is not on the tallest tower.
        wdh = true;
        while (wdh == true) {
            if (abstandMaxMinTurm > 2 && cubeTürme[randomIndex] == höchsterTurm)
                randomIndex = Random.Range(0, anzahlCubes);
            else
                wdh = false;
            }
        // Float modulo: with interval 25, ticks 25, 50, 75 qualify, and only an idle slot is
        // queued.
        if (uniTimer % einflussZeit1 == 0 && uniTimer != 0 && status[randomIndex] == 0)
            {
            status[randomIndex] = 1;
            }

         randomIndexNeo = Random.Range(0, anzahlCubes);
        // From tick einflussZeit3, every 10th tick may queue a cross at offsets ±1 and ±9; the
        // centre must be idle and lie in 9..70 so all five indices stay in 0..79, and no neighbour
        // may be falling, while queued neighbours are overwritten.
        if (uniTimer >= einflussZeit3 && uniTimer % 10 == 0 && uniTimer != 0 && randomIndexNeo >= 9 && randomIndexNeo + 9 < anzahlCubes && status[randomIndexNeo] == 0 && status[randomIndexNeo + 1] != 2 && status[randomIndexNeo - 1] != 2 && status[randomIndexNeo + 9] != 2 && status[randomIndexNeo - 9] != 2)
        {
            status[randomIndexNeo] = 5;
            status[randomIndexNeo + 1] = 5;
            status[randomIndexNeo - 1] = 5;
            status[randomIndexNeo + 9] = 5;
            status[randomIndexNeo - 9] = 5;
        }

        randomIndexNeo = Random.Range(0, anzahlCubes);
        // 1000 ticks later a row of five at ±1 and ±2 joins, centre 2..77.
        if (uniTimer >= einflussZeit3 + 1000 && uniTimer % 10 == 0 && uniTimer != 0 && randomIndexNeo >= 2 && randomIndexNeo + 2 < anzahlCubes && status[randomIndexNeo] == 0 && status[randomIndexNeo + 1] != 2 && status[randomIndexNeo - 1] != 2 && status[randomIndexNeo + 2] != 2 && status[randomIndexNeo - 2] != 2)
        {
            status[randomIndexNeo] = 5;
            status[randomIndexNeo + 1] = 5;
            status[randomIndexNeo - 1] = 5;
            status[randomIndexNeo + 2] = 5;
            status[randomIndexNeo - 2] = 5;
        }

        randomIndexNeo = Random.Range(0, anzahlCubes);
        // 2000 ticks later a column of five at ±9 and ±18, centre 18..61.
        if (uniTimer >= einflussZeit3 + 2000 && uniTimer % 10 == 0 && uniTimer != 0 && randomIndexNeo >= 18 && randomIndexNeo + 18 < anzahlCubes && status[randomIndexNeo] == 0 && status[randomIndexNeo + 18] != 2 && status[randomIndexNeo - 18] != 2 && status[randomIndexNeo + 9] != 2 && status[randomIndexNeo - 9] != 2)
        {
            status[randomIndexNeo] = 5;
            status[randomIndexNeo + 18] = 5;
            status[randomIndexNeo - 18] = 5;
            status[randomIndexNeo + 9] = 5;
            status[randomIndexNeo - 9] = 5;
        }

        randomIndexNeo = Random.Range(0, anzahlCubes);
        // From 3000 ticks later, on even ticks, a pair at ±10 around a centre in 10..69.
        if (uniTimer >= einflussZeit3 + 3000 && uniTimer % 2 == 0 && uniTimer != 0 && randomIndexNeo >= 10 && randomIndexNeo + 10 < anzahlCubes && status[randomIndexNeo] == 0 && status[randomIndexNeo + 10] != 2 && status[randomIndexNeo - 10] != 2)
        {
            status[randomIndexNeo] = 5;
            status[randomIndexNeo + 10] = 5;
            status[randomIndexNeo - 10] = 5;
        }

        // Reuses the same randomIndexNeo: if the ±10 pair was just queued, the centre is 5 rather
        // than 0, so this ±8 pair is skipped.
        if (uniTimer >= einflussZeit3 + 3000 && uniTimer % 2 == 0 && uniTimer != 0 && randomIndexNeo >= 8 && randomIndexNeo + 8 < anzahlCubes && status[randomIndexNeo] == 0 && status[randomIndexNeo + 8] != 2 && status[randomIndexNeo - 8] != 2)
        {
            status[randomIndexNeo] = 5;
            status[randomIndexNeo + 8] = 5;
            status[randomIndexNeo - 8] = 5;
        }

        fallSpeed = einflussZeit2;

        // The spread uses last tick's extremes, taken before kleinsterTurm is reset to 10000 and
        // recomputed; höchsterTurm is never lowered, and slot 0 is left out of the minimum.
        abstandMaxMinTurm = höchsterTurm - kleinsterTurm;
        kleinsterTurm = 10000;

        for (int i = 0; i < anzahlCubes; i++)
        {
            höchsterTurm = Mathf.Max(höchsterTurm, actualTürme[i]);
            if (i!=0)
            kleinsterTurm = Mathf.Min(kleinsterTurm, actualTürme[i]);
        }

        for (int i = 0; i < anzahlCubes; i++)
        {
            // While the spread exceeds 2 the tallest tower gets no single cube, but pattern cubes
            // (status 5) still spawn there.
            if (abstandMaxMinTurm > 2 && actualTürme[i] == höchsterTurm && status[i] != 5)
            { }
            else
            {
                if (status[i] == 1 || status[i] == 5)
                {
                    zufälligerWürfel[i] = GameObject.CreatePrimitive(PrimitiveType.Cube);
                    planeüberWürfel[i] = GameObject.CreatePrimitive(PrimitiveType.Plane);
                    tödlichePlane[i] = GameObject.CreatePrimitive(PrimitiveType.Plane);

                    // Pieces appear 12 above the slab plus the tallest height, so they start above
                    // every tower; the top plane sits 0.501 above the cube centre and the red
                    // plane 0.501 below, just outside a unit cube's faces.
                    zufälligerWürfel[i].transform.Translate(zufälligeBodenplatte[i].transform.position.x, zufälligeBodenplatte[i].transform.position.y + 12 + höchsterTurm, zufälligeBodenplatte[i].transform.position.z);
                    planeüberWürfel[i].transform.Translate(zufälligeBodenplatte[i].transform.position.x, zufälligeBodenplatte[i].transform.position.y + 12.501f + höchsterTurm, zufälligeBodenplatte[i].transform.position.z);
                    tödlichePlane[i].transform.Translate(zufälligeBodenplatte[i].transform.position.x, zufälligeBodenplatte[i].transform.position.y + 11.499f + höchsterTurm, zufälligeBodenplatte[i].transform.position.z);
                    // Flipped so the red plane faces down at whatever lies under the cube.
                    tödlichePlane[i].transform.Rotate(180, 0, 0);

                    planeüberWürfel[i].transform.localScale = new Vector3(0.1f, 1, 0.1f);
                    tödlichePlane[i].transform.localScale = new Vector3(0.06f, 1, 0.06f);

                    // Colour uses the height before this cube lands; heights run 0, 0.5, 1.5, …,
                    // so 8.5 matches no branch and takes the last colour, and 9.5 % 9.5 == 0
                    // restarts at blue, a cycle of ten.
                    if (cubeTürme[i] == 0 || cubeTürme[i] % 9.5f == 0)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(0, 0, 1);
                    else if (cubeTürme[i] == 0.5f || cubeTürme[i] % 9.5f == 1)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(0, 0.5f, 1);
                    else if (cubeTürme[i] == 1.5f || cubeTürme[i] % 9.5f == 2)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(0, 1, 0);
                    else if (cubeTürme[i] == 2.5f || cubeTürme[i] % 9.5f == 3)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(0.5f, 1, 0);
                    else if (cubeTürme[i] == 3.5f || cubeTürme[i] % 9.5f == 4)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(1, 1, 0);
                    else if (cubeTürme[i] == 4.5f || cubeTürme[i] % 9.5f == 5)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(1, 0.5f, 0);
                    else if (cubeTürme[i] == 5.5f || cubeTürme[i] % 9.5f == 6)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(1, 0, 0);
                    else if (cubeTürme[i] == 6.5f || cubeTürme[i] % 9.5f == 7)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(1, 0, 0.5f);
                    else if (cubeTürme[i] == 7.5f || cubeTürme[i] % 9.5f == 8)
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(1, 0, 1);
                    else
                        planeüberWürfel[i].GetComponent<Renderer>().material.color = new Color(0.5f, 0, 1);


                    tödlichePlane[i].GetComponent<Renderer>().material.color = new Color(1, 0, 0);
                    status[i] = 2;

                    // The first cube gives height 0.5 and each later one adds 1, the sequence the
                    // colour checks expect.
                    if (cubeTürme[i] == 0)
                        cubeTürme[i] = 0.5f;
                    else
                        cubeTürme[i]++;
                }
            }

            // A cube falls by fallSpeed while it is above its target; any slot not falling,
            // including a queued 1 or 5 skipped above, is set idle here and its landed height is
            // published.
            if (status[i] == 2 && zufälligerWürfel[i].transform.position.y > cubeTürme[i])
                zufälligerWürfel[i].transform.position = new Vector3(zufälligerWürfel[i].transform.position.x, zufälligerWürfel[i].transform.position.y - fallSpeed, zufälligerWürfel[i].transform.position.z);
            else
            {
                status[i] = 0;
                actualTürme[i] = cubeTürme[i];
            }

            if (status[i] == 2)
            {
                // The top plane stops half a unit above the target, level with the landed cube's
                // top.
                if (planeüberWürfel[i].transform.position.y > cubeTürme[i] + 0.5)
                    planeüberWürfel[i].transform.position = new Vector3(planeüberWürfel[i].transform.position.x, planeüberWürfel[i].transform.position.y - fallSpeed, planeüberWürfel[i].transform.position.z);
            }

            if (status[i] == 2)
            {
                // A falling cube is always above its target, so the red plane moves down by the
                // same step as the cube.
                if (zufälligerWürfel[i].transform.position.y > cubeTürme[i] - 0.5)
                    tödlichePlane[i].transform.position = new Vector3(tödlichePlane[i].transform.position.x, tödlichePlane[i].transform.position.y - fallSpeed, tödlichePlane[i].transform.position.z);
            }
        }

        // CreatePrimitive names its objects Cube and Plane, so spawned pieces more than 1 below
        // the lowest tower are destroyed.
        foreach (var obj in FindObjectsOfType<GameObject>())
        {
            if (obj.transform.position.y < kleinsterTurm-1)
            {
                if (obj.name == "Cube" || obj.name == "Plane")
                {
                    print("Zerstörung - PositionY: " + obj.transform.position.y + " kleinsterTurm: " + kleinsterTurm);
                    Destroy(obj);                   
                }
            }
            // A slab named Platte below that line hides every renderer under this object and
            // strips all 80 slab colliders.
            if (obj.transform.position.y < kleinsterTurm-1 && obj.name == "Platte")
            {
                Renderer[] rend = gameObject.GetComponentsInChildren<Renderer>();

                foreach (Renderer r in rend)
                {
                    r.enabled = false;
                }

                for (int i = 0; i < anzahlCubes; i++)
                {
                    Destroy(zufälligeBodenplatte[i].GetComponent<Collider>());
                }
            }
        }
    }
}
