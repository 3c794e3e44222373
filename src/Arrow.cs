/*
 * Each frame turns this object about its vertical axis to face one of five targets in AllLookCar.
 * The target is picked once in Start from the saved "Choose Level 1" value, in blocks of ten
 * levels. Start must run before Update reads MyLookObject.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{

    /// <summary>
    /// Needs at least five entries, since Start can index up to 4; index i serves levels 10*i to
    /// 10*i+9 for i below 4.
    /// </summary>
    public GameObject[] AllLookCar;

    private GameObject MyLookObject;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 when the key is missing, so an unset level picks index 0. Example:
        // level 27 fails the first two tests and matches the third, giving AllLookCar[2].
        if (PlayerPrefs.GetInt("Choose Level 1") == 0 || PlayerPrefs.GetInt("Choose Level 1") == 1 || PlayerPrefs.GetInt("Choose Level 1") == 2 || PlayerPrefs.GetInt("Choose Level 1") == 3 || PlayerPrefs.GetInt("Choose Level 1") == 4 || PlayerPrefs.GetInt("Choose Level 1") == 5 || PlayerPrefs.GetInt("Choose Level 1") == 6 || PlayerPrefs.GetInt("Choose Level 1") == 7 || PlayerPrefs.GetInt("Choose Level 1") == 8 || PlayerPrefs.GetInt("Choose Level 1") == 9)
        {
            MyLookObject = AllLookCar[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 10 || PlayerPrefs.GetInt("Choose Level 1") == 11 || PlayerPrefs.GetInt("Choose Level 1") == 12 || PlayerPrefs.GetInt("Choose Level 1") == 13 || PlayerPrefs.GetInt("Choose Level 1") == 14 || PlayerPrefs.GetInt("Choose Level 1") == 15 || PlayerPrefs.GetInt("Choose Level 1") == 16 || PlayerPrefs.GetInt("Choose Level 1") == 17 || PlayerPrefs.GetInt("Choose Level 1") == 18 || PlayerPrefs.GetInt("Choose Level 1") == 19)
        {
            MyLookObject = AllLookCar[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 20 || PlayerPrefs.GetInt("Choose Level 1") == 21 || PlayerPrefs.GetInt("Choose Level 1") == 22 || PlayerPrefs.GetInt("Choose Level 1") == 23 || PlayerPrefs.GetInt("Choose Level 1") == 24 || PlayerPrefs.GetInt("Choose Level 1") == 25 || PlayerPrefs.GetInt("Choose Level 1") == 26 || PlayerPrefs.GetInt("Choose Level 1") == 27 || PlayerPrefs.GetInt("Choose Level 1") == 28 || PlayerPrefs.GetInt("Choose Level 1") == 29)
        {
            MyLookObject = AllLookCar[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 30 || PlayerPrefs.GetInt("Choose Level 1") == 31 || PlayerPrefs.GetInt("Choose Level 1") == 32 || PlayerPrefs.GetInt("Choose Level 1") == 33 || PlayerPrefs.GetInt("Choose Level 1") == 34 || PlayerPrefs.GetInt("Choose Level 1") == 35 || PlayerPrefs.GetInt("Choose Level 1") == 36 || PlayerPrefs.GetInt("Choose Level 1") == 37 || PlayerPrefs.GetInt("Choose Level 1") == 38 || PlayerPrefs.GetInt("Choose Level 1") == 39)
        {
            MyLookObject = AllLookCar[3];
        }
        else 
        {
            // Reached for level 40 and above and for any negative value.
            MyLookObject = AllLookCar[4];
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Uses this object's own y for the target so LookAt only yaws; a target higher or lower
        // would otherwise tilt the arrow.
        Vector3 look = new Vector3(MyLookObject.transform.position.x, transform.position.y, MyLookObject.transform.position.z);
        transform.LookAt(look);
    }
}
