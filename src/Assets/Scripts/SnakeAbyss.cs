/*
 * Drives up to twelve snakes over 150 floor tiles, this object's first 150 children, and repaints
 * all tiles every physics tick. Tiles are indexed as rows of ten, so ±1 moves along a row and ±10
 * to the next row. startSchlange holds ten slots per snake (snake i uses i*10 to i*10+9, oldest
 * first, head at i*10+9), schlangenEnde and schlangenVorEnde hold each head and the tile before
 * it, and -1 slots match no tile. Every 200 ticks a snake is added at a position chosen from the
 * players' locations; each active snake picks a legal direction and moves when its own interval
 * divides uniTimer, and that interval shrinks over time.
 */
using System.Collections;
using UnityEngine;

public class SnakeAbyss : MonoBehaviour
{
    /// <summary>
    /// Tile count; Start reads this many children.
    /// </summary>
    private const int anzahlPlatten = 150;
    public int random;
    public GameObject[] zufälligeBodenplatte;

    public GameObject player1;
    public GameObject player2;
    public GameObject levelManager;

    public float uniTimer = 0;
    public float timer;

    ArrayList startSchlange = new ArrayList();

    int[] schlangenEnde;
    int[] schlangenVorEnde;
    int anzahlSchlangen = 1;
    int gesamtAnzahlSchlangen = 12;

    /// <summary>
    /// Per-snake move interval in ticks, starting at 40 and lowered to a floor of 10.
    /// </summary>
    float[] einflussZeit2;
    /// <summary>
    /// Ticks between snake spawns.
    /// </summary>
    float einflussZeit1 = 200;
    /// <summary>
    /// Ticks between speed-ups; grows by one after each, so speed-ups come further apart.
    /// </summary>
    int einflussZeit3 = 30;

    // Start is called before the first frame update
    void Start()
    {
        schlangenEnde = new int[gesamtAnzahlSchlangen];
        schlangenVorEnde = new int[gesamtAnzahlSchlangen];
        zufälligeBodenplatte = new GameObject[anzahlPlatten];
                

        // Snake 0's starting body, oldest first, ending with head 66.
        startSchlange.Add(54);
        startSchlange.Add(53);
        startSchlange.Add(43);
        startSchlange.Add(33);
        startSchlange.Add(34);
        startSchlange.Add(35);
        startSchlange.Add(36);
        startSchlange.Add(46);
        startSchlange.Add(56);
        startSchlange.Add(66);

        einflussZeit2 = new float[gesamtAnzahlSchlangen];

        for (int j = 0; j < gesamtAnzahlSchlangen; j++)
        {
            einflussZeit2[j] = 40;
        }

        // Adds 110 empty slots for the 11 snakes still to come, giving 120 entries.
        for (int g = 0; g < (gesamtAnzahlSchlangen - 1) * 10; g++)
        {
            startSchlange.Add(-1);
        }

        // Must match the last two starting entries so the first move cannot step back onto 56.
        schlangenVorEnde[0] = 56;
        schlangenEnde[0] = 66;

        for (int g = 0; g < anzahlPlatten; g++)
        {
            zufälligeBodenplatte[g] = gameObject.transform.GetChild(g).gameObject;
        }   
    }

    void FixedUpdate()
    {
        uniTimer++;
        timer++;

        // Spawns at ticks 200, 400, ... 2200 (2200 <= 2399), so uniTimer / 200 gives snake indices
        // 1 to 11.
        if (uniTimer % einflussZeit1 == 0 && uniTimer <= einflussZeit1 * gesamtAnzahlSchlangen - 1)
        { //hier muss eine Schlange gespawned werden
            anzahlSchlangen++;
            if (player1 != null)
            {
                if (PlayerPrefs.GetString("Multiplayer") == "AUS" || levelManager.GetComponent<GameOver>().player2dead)
                {
                    if (player1.transform.position.z < 0)
                    {
                        // The head is a multiple of ten from 0 to 150 when player1 is at negative
                        // z, or one less (-1 to 149) at positive z; at z exactly 0 nothing is
                        // written and the slot keeps its default 0.
                        schlangenEnde[(int) (uniTimer / einflussZeit1)] = Random.Range(0, 16) * 10;
                    }
                    else if (player1.transform.position.z > 0)
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = Random.Range(0, 16) * 10 - 1;
                    }
                }
            }
            // Runs after the block above and overwrites its choice whenever player2 exists in
            // multiplayer.
            if (player2 != null && PlayerPrefs.GetString("Multiplayer") == "AN")
            {
                // Each of player2's quadrants, split at x 5.8 and z 0, maps to one index just
                // outside 0–149: 150, -10, 159 or -1. If player1 is alive in the diagonally
                // opposite quadrant, one of the two players' values is picked at random, e.g.
                // Random.Range(0, 2) * 151 - 1 gives -1 or 150.
                if (player2.transform.position.x < 5.8 && player2.transform.position.z < 0)
                {
                    if(!levelManager.GetComponent<GameOver>().player1dead && player1.transform.position.x >= 5.8 && player1.transform.position.z >= 0)
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = Random.Range(0, 2) * 151-1;
                    } else
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = 150;
                    } 
                }
                else if (player2.transform.position.x >= 5.8 && player2.transform.position.z < 0)
                {
                    if (!levelManager.GetComponent<GameOver>().player1dead && player1.transform.position.x < 5.8 && player1.transform.position.z >= 0)
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = Random.Range(0, 2) * 169 - 10;
                    } else
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = -10;
                    }
                }
                else if (player2.transform.position.x < 5.8 && player2.transform.position.z >= 0)
                {
                    if (!levelManager.GetComponent<GameOver>().player1dead && player1.transform.position.x >= 5.8 && player1.transform.position.z < 0)
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = Random.Range(0, 2) * 151 - 1;
                    } else
                    {
                        print("vermutung");
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = 159;
                    }
                } else if(player2.transform.position.x >= 5.8 && player2.transform.position.z >= 0)
                {
                    if (!levelManager.GetComponent<GameOver>().player1dead && player1.transform.position.x < 5.8 && player1.transform.position.z < 0)
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = Random.Range(0, 2) * 169 - 10;
                    }
                    else
                    {
                        schlangenEnde[(int)(uniTimer / einflussZeit1)] = -1;
                    }
                }
            }
            
            
            // Insert puts the head in the new snake's head slot and shifts the later -1 slots back
            // by one; the list grows, but only the first 120 entries are drawn.
            startSchlange.Insert((int)(uniTimer / einflussZeit1) * 10 + 9, schlangenEnde[(int)(uniTimer / einflussZeit1)]);
        }
        for (int i = 0; i < anzahlSchlangen; i++)
        { //einflussZeit sorgt für eine erhöhung der Geschwindigkeit der Schlangen (wie auch bei dem Lasermuster)

            // After one snake here resets timer to 0, 0 % einflussZeit3 is 0 for the rest of this
            // loop, so every active snake above 10 speeds up in the same tick.
            if (timer % einflussZeit3 == 0 && einflussZeit2[i] > 10)
            {
                einflussZeit2[i]--;
                timer = 0;
                einflussZeit3++;
            }

            int bestätigung = 0;
            while (bestätigung == 0)
            {
                // Direction 1 is -1, 2 is +1, 3 is +10 and 4 is -10; a draw is redrawn if it would
                // leave the row or grid or step back onto the previous head tile.
                random = Random.Range(0, 4) + 1;

                if (random == 1)
                {
                    if (schlangenEnde[i] % 10 != 0 && schlangenEnde[i] != schlangenVorEnde[i] + 1)
                    {

                    } else {
                        continue;
                    }
                }
                if (random == 2)
                {
                    if (schlangenEnde[i] % 10 != 9 && schlangenEnde[i] != schlangenVorEnde[i] - 1)
                    {

                    } else {
                        continue;
                    }
                }
                if (random == 3)
                {
                    if (schlangenEnde[i] < 140 && schlangenEnde[i] != schlangenVorEnde[i] - 10)
                    {

                    } else {
                        continue;
                    }
                }
                if (random == 4)
                {
                    if (schlangenEnde[i] > 9 && schlangenEnde[i] != schlangenVorEnde[i] + 10)
                    {

                    } else {
                        continue;
                    }
                }
                bestätigung = 1;
            }

            // A direction is drawn every tick but applied only on ticks divisible by this snake's
            // interval.
            if (uniTimer % einflussZeit2[i] == 0)
            {
                switch (random)
                {
                    case 1:
                        schlangenVorEnde[i] = schlangenEnde[i];
                        // Removing slot i*10 drops the tail and inserting at i*10+9 adds the new
                        // head, keeping ten slots per snake and leaving other snakes' slots in
                        // place; a new snake's -1 slots fall away this way, so it grows by one
                        // tile per move up to ten.
                        startSchlange.RemoveAt(i * 10);
                        startSchlange.Insert(i * 10 + 9, schlangenEnde[i] - 1);
                        schlangenEnde[i] = schlangenEnde[i] - 1;
                        break;

                    case 2:
                        schlangenVorEnde[i] = schlangenEnde[i];
                        startSchlange.RemoveAt(i * 10);
                        startSchlange.Insert(i * 10 + 9, schlangenEnde[i] + 1);
                        schlangenEnde[i] = schlangenEnde[i] + 1;
                        break;

                    case 3:
                        schlangenVorEnde[i] = schlangenEnde[i];
                        startSchlange.RemoveAt(i * 10);
                        startSchlange.Insert(i * 10 + 9, schlangenEnde[i] + 10);
                        schlangenEnde[i] = schlangenEnde[i] + 10;
                        break;

                    case 4:
                        schlangenVorEnde[i] = schlangenEnde[i];
                        startSchlange.RemoveAt(i * 10);
                        startSchlange.Insert(i * 10 + 9, schlangenEnde[i] - 10);
                        schlangenEnde[i] = schlangenEnde[i] - 10;
                        break;

                    default:
                        print("wurde hier etwa gehackt?");
                        break;
                }
            }
                    
        }
        for (int h = 0; h < anzahlPlatten; h++)
        { // Hier wird geschaut wo alle Schlangen-blöcke sind - was die Schlange ausmacht



            zufälligeBodenplatte[h].GetComponent<Renderer>().material.color = new Color(1, 1, 1); //farbe reset damit die Schüsse nicht merken, dass eine Schlange da ist

            // Values outside 0–149, including the -1 slots, match no h and are never painted.
            for (int p = 0; p < gesamtAnzahlSchlangen*10; p++)
            { //gesamtAnzahlSchlangen*10 ist die Anzahl an Blöcken die gecheckt werden müssen

                //wenn die Position in der ArrayList ein Ort auf der Karte ist, dann muss die Farbe etwas gesetzt werden
                if ((int)startSchlange[p] == h)
                {
                    //bei den Köpfen, soll die Schlange weiterhin rot sein - orientiert sich an diese Kalkulation (int)(uniTimer /einflussZeit1)*10+9
                    if (p % 10 == 9)
                    {
                        
                        // A tile that is one snake's head and another's body ends red whichever
                        // slot is scanned first: the head branch overwrites black and the body
                        // branch skips red tiles.
                        zufälligeBodenplatte[(int)startSchlange[p]].GetComponent<Renderer>().material.color = new Color(1, 0, 0);
                    }
                    else
                    {//alle anderen Schlangenblöcke sollen schwarz sein und sollen gegen die Schüsse des Lasermusters geprüft hat zuerst aber noch ob der Block in der Schlange red ist - dann ist er ein Schlangenkopf der aber noch nicht verschwunden ist 
                        if (zufälligeBodenplatte[(int)startSchlange[p]].GetComponent<Renderer>().material.color != new Color(1, 0, 0))
                        { 
                            zufälligeBodenplatte[(int)startSchlange[p]].GetComponent<Renderer>().material.color = new Color(0, 0, 0);
                        }
                    }
                }
            }
        }
    }
}
