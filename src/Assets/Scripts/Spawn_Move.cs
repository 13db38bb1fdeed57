/*
 * Spawns moving clones of this object's first four children at the edges and corners of a ±15
 * square and slides them inward every physics tick. Two spawners run on their own intervals:
 * einflussZeit1 places clones at y 0.1 on the axes, and from tick 1001 also at the corners, while
 * einflussZeit2 places clones at y 1 along an edge. Both intervals shrink and the shared speed
 * einflussZeit4 grows as uniTimer rises. Clones go into fireObject at cloneNr, replacing what was
 * there, and a string tag from "1" to "12" records the spawn point so the move loop knows each
 * clone's direction.
 */
using UnityEngine;

public class Spawn_Move : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from the first anzahlObject children, replacing any inspector assignment.
    /// </summary>
    public GameObject[] feuerObjekt;
    public int anzahlObject = 4;

    /// <summary>
    /// Physics tick counter; every schedule below is tested against it with %.
    /// </summary>
    public float uniTimer = 0;
    int randomObj1 = 0;
    int randomObj2 = 0;
    /// <summary>
    /// Next slot in fireObject; set back to 0 at the start of a tick once it reaches 50.
    /// </summary>
    int cloneNr = 0;
    /// <summary>
    /// Number of slots the move loop walks, capped at 50.
    /// </summary>
    int anzahlAktuellerObjekte = 0;

    GameObject[] fireObject;

    int feuerObjektNr = 0;

    /// <summary>
    /// First spawner's interval: 200 ticks, lowered by 1 every 200 ticks to a floor of 50.
    /// </summary>
    float einflussZeit1 = 200;
    /// <summary>
    /// Edge spawner's interval: 40 ticks, lowered by 1 every 600 ticks to 5.
    /// </summary>
    float einflussZeit2 = 40;
    /// <summary>
    /// Up to this tick only the four axis spawn points are used.
    /// </summary>
    float einflussZeit3 = 1000;
    /// <summary>
    /// Distance each clone moves per tick, raised by 0.0025 every 200 ticks while under 0.2, about
    /// 60 raises from 0.05.
    /// </summary>
    float einflussZeit4 = 0.05f;
    /// <summary>
    /// Up to this tick no clone uses base object 3.
    /// </summary>
    float einflussZeit5 = 3000;

    // Start is called before the first frame update
    void Start()
    {
        //Array für die einzelnen Feuerelemente-Gameobjekte
        fireObject = new GameObject[60];

        //Array der Basisobjekte Baum etc.
        feuerObjekt = new GameObject[anzahlObject];

        //Allocation of the four BaseObjects
        for (int g = 0; g < anzahlObject; g++)
        {
            feuerObjekt[g] = gameObject.transform.GetChild(g).gameObject;
        }
    }

    void FixedUpdate()
    {
        uniTimer++;

        if (cloneNr >= 50)
        {
            cloneNr = 0;
        }

        // At tick 200 the interval drops to 199 before the spawn test below and 200 % 199 is 1, so
        // the first spawn comes at tick 398; spawns fall on multiples of the current interval, not
        // a fixed gap after the last one.
        if (uniTimer % 200 == 0)
        {
            if(einflussZeit1 > 50)
            einflussZeit1 = einflussZeit1 - 1;
        }

        if (uniTimer % 600 == 0)
        {
            if (einflussZeit2 > 5)
            einflussZeit2 = einflussZeit2 - 1;
        }

        if (uniTimer % 200 == 0)
        {
            if (einflussZeit4 < 0.2f)
                einflussZeit4 = einflussZeit4 + 0.25f/100;
        }



        if (uniTimer % einflussZeit1 == 0)
        {

            if (uniTimer <= einflussZeit5)
            {
                feuerObjektNr = 2;
            }
            else
            {
                // Range(0, 8) + 1 gives 1 to 8, so after tick 3000 base 3 has a 1 in 8 chance.
                int randomRes = Random.Range(0, 8) + 1;
                if (randomRes < 8)
                {
                    feuerObjektNr = 2;

                }
                else
                {
                    feuerObjektNr = 3;
                }
            }

            // Removes the clone previously kept in this slot before the slot is reused.
            Destroy(fireObject[cloneNr]);
            

            // Up to tick 1000 only axis spawns 1–4; after that corner spawns 5–8 are equally
            // likely.
            if (uniTimer <= einflussZeit3)
            {
                randomObj1 = Random.Range(0, 4) + 1;
            }
            else
            {
                randomObj1 = Random.Range(0, 8) + 1;
            }
            
            switch (randomObj1)
            {
                case 1:
                    // Cases 1–4 clone base 0 whatever feuerObjektNr is; only the corner cases use
                    // it, and they take their rotation from base 2.
                    fireObject[cloneNr] = Instantiate(feuerObjekt[0].transform.gameObject, new Vector3(15, 0.1f, 0), feuerObjekt[0].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "1";
                    break;

                case 2:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[0].transform.gameObject, new Vector3(-15, 0.1f, 0), feuerObjekt[0].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "2";
                    break;

                case 3:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[0].transform.gameObject, new Vector3(0, 0.1f, 15), feuerObjekt[0].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "3";
                    break;

                case 4:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[0].transform.gameObject, new Vector3(0, 0.1f, -15), feuerObjekt[0].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "4";
                    break;

                case 5:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(15, 0.1f, 15), feuerObjekt[2].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "9";
                    break;

                case 6:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(-15, 0.1f, 15), feuerObjekt[2].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "10";
                    break;

                case 7:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(15, 0.1f, -15), feuerObjekt[2].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "11";
                    break;

                case 8:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(-15, 0.1f, -15), feuerObjekt[2].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "12";
                    break;

                default:
                    print("wurde hier etwa gehackt?");
                    break;
            }
            cloneNr++;
            if (anzahlAktuellerObjekte < 50)
            anzahlAktuellerObjekte++;
        }

        // Same rule as the first spawner: at tick 600 the interval becomes 39 and 600 % 39 is 15,
        // so no spawn then.
        if (uniTimer % einflussZeit2 == 0)
        {
            randomObj2 = Random.Range(0, 4)+1;

            if (uniTimer <= einflussZeit5)
            {
                feuerObjektNr = 1;
            }
            else
            {
                int randomRes = Random.Range(0, 8) + 1;
                if (randomRes < 8)
                {
                    feuerObjektNr = 1;

                }
                else
                {
                    feuerObjektNr = 3;
                }
            }

            Destroy(fireObject[cloneNr]);

            switch (randomObj2)
            {
                case 1:
                    // Random.Range(-70, 70) is an int from -70 to 69 and / 10 is integer division,
                    // so the lateral coordinate is a whole number from -7 to 6.
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(15, 1, Random.Range(-70, 70) / 10), feuerObjekt[1].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "5";
                    break;

                case 2:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(-15, 1, Random.Range(-70, 70) / 10), feuerObjekt[1].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "6";
                    break;

                case 3:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(Random.Range(-70, 70) / 10, 1, 15), feuerObjekt[1].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "7";
                    break;

                case 4:
                    fireObject[cloneNr] = Instantiate(feuerObjekt[feuerObjektNr].transform.gameObject, new Vector3(Random.Range(-70, 70) / 10, 1, -15), feuerObjekt[1].transform.rotation);
                    fireObject[cloneNr].gameObject.tag = "8";
                    break;

                default:
                    print("wurde hier etwa gehackt?");
                    break;
            }
            cloneNr++;
            if(anzahlAktuellerObjekte < 50)
            anzahlAktuellerObjekte++;
        }

        // Slots 0 to anzahlAktuellerObjekte - 1 are filled in spawn order.
        for (int h = 0; h < anzahlAktuellerObjekte; h++)
        {

            float posX = fireObject[h].transform.position.x;
            float posY = fireObject[h].transform.position.y;
            float posZ = fireObject[h].transform.position.z;

            // These are the Quaternion's x, y and z components, combined below with fixed per-tag
            // offsets into eulerAngles every tick.
            float rotationX = fireObject[h].transform.rotation.x;
            float rotationY = fireObject[h].transform.rotation.y;
            float rotationZ = fireObject[h].transform.rotation.z;
            
           

            switch (fireObject[h].tag)
            {
                // Each clone moves away from its spawn side: tag 1 started at x 15 so it moves -x,
                // tag 2 at x -15 moves +x, and likewise on z for tags 3 and 4 and for the y 1
                // clones 5–8.
                case "1":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX + 90, rotationY, rotationZ);
                    fireObject[h].transform.position = new Vector3(posX - einflussZeit4, posY, posZ);
                    break;

                case "2":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX + 90, rotationY, rotationZ);
                    fireObject[h].transform.position = new Vector3(posX + einflussZeit4, posY, posZ);
                    break;

                case "3":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY, rotationZ + 90);
                    fireObject[h].transform.position = new Vector3(posX, posY, posZ - einflussZeit4);
                    break;

                case "4":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY, rotationZ + 90);
                    fireObject[h].transform.position = new Vector3(posX, posY, posZ + einflussZeit4);
                    break;

                case "5":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY, rotationZ);
                    fireObject[h].transform.position = new Vector3(posX - einflussZeit4, posY, posZ);
                    break;

                case "6":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY, rotationZ);
                    fireObject[h].transform.position = new Vector3(posX + einflussZeit4, posY, posZ);
                    break;

                case "7":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY, rotationZ);
                    fireObject[h].transform.position = new Vector3(posX, posY, posZ - einflussZeit4);
                    break;

                case "8":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY, rotationZ);
                    fireObject[h].transform.position = new Vector3(posX, posY, posZ + einflussZeit4);
                    break;

                // Corner clones move on both axes; e.g. at speed 0.05, tag 9 from (15, 15) steps
                // about -0.0354 in x and -0.025 in z per tick.
                case "9":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX + 90, rotationY, rotationZ + 45);
                    fireObject[h].transform.position = new Vector3(posX - (einflussZeit4 / 1.414f), posY, posZ - (einflussZeit4 / 2));
                    break;

                case "10":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX + 90, rotationY, rotationZ - 45);
                    fireObject[h].transform.position = new Vector3(posX + (einflussZeit4 / 1.414f), posY, posZ - (einflussZeit4 / 2));
                    break;

                case "11":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY - 45, rotationZ + 90);
                    fireObject[h].transform.position = new Vector3(posX - (einflussZeit4 / 2), posY, posZ + (einflussZeit4 / 1.414f));
                    break;

                case "12":
                    fireObject[h].transform.eulerAngles = new Vector3(rotationX, rotationY + 45, rotationZ + 90);
                    fireObject[h].transform.position = new Vector3(posX + (einflussZeit4 / 2), posY, posZ + (einflussZeit4 / 1.414f));
                    break;

                default:
                    print("wurde hier etwa gehackt?");
                    break;
            }
        }

    }
}
