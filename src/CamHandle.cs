/*
 * Drives a chase camera for the selected player car: Start applies per-level sky and fog through
 * Check, reads the saved car index into temp, shows that car and starts in the bonnet view.
 * FixedUpdate derives a wanted yaw from the car's heading and widens the field of view with speed.
 * LateUpdate then eases this object's yaw and height toward the car and places it distance behind.
 * ChangeAngle, public for outside callers, cycles between the bonnet camera and three chase
 * distances, switching which arrow is shown. PlayerCar, BonetCam, Arrow and InCarArrow are all
 * indexed by temp, so each needs an entry for every saved car index.
 */
using UnityEngine;

public class CamHandle : MonoBehaviour
{
    /// <summary>
    /// Target the camera follows; Start overwrites any Inspector value with PlayerCar[temp].
    /// </summary>
    public Transform car;
    /// <summary>
    /// Only y is used: the wanted yaw in degrees, written in FixedUpdate and read in LateUpdate.
    /// </summary>
    private Vector3 rotationVector;
    /// <summary>
    /// Skyboxes indexed 0 to 5 by Check, so six entries are needed.
    /// </summary>
    public Material[] mymaterial;
    // Start is called before the first frame update

    private int CamCurentAngle;

    /// <summary>
    /// Horizontal offset behind the car and height above its pivot; Inspector values are replaced
    /// in Start by SetCarVisible and later by ChangeAngle.
    /// </summary>
    public float distance = 6.4f;
    public float height = 1.4f;
    /// <summary>
    /// Damping times deltaTime is the Lerp fraction per frame: at 2 and 0.02 s per frame the camera
    /// closes 4% of the remaining gap each frame.
    /// </summary>
    private float rotationDamping = 2.0f;
    private float heightDamping = 2.0f;
    /// <summary>
    /// Field of view grows by this many degrees per unit of speed on top of DefaultFOV.
    /// </summary>
    private float zoomRacio = 0.5f;
    private float DefaultFOV = 60f;

    public Camera NormalCam;
    /// <summary>
    /// One bonnet camera per car, selected by temp.
    /// </summary>
    public Camera[] BonetCam;

    public GameObject[] Arrow;
    public GameObject[] InCarArrow;

    public GameObject[] PlayerCar;

    /// <summary>
    /// Index of the chosen car, read from "Choose Car 1"; public so it shows in the Inspector, but
    /// Start overwrites it.
    /// </summary>
    public int temp;

    void Start()
    {    
        // Check runs first so render settings are in place before the chosen car is shown.
        Check();
        // PlayerPrefs returns 0 when the key is missing, so the first car is the default; an index
        // past the end of the arrays throws here or in the lines below.
        temp = PlayerPrefs.GetInt("Choose Car 1");
        Debug.Log(PlayerPrefs.GetInt("Choose Car 1"));
        car = PlayerCar[temp].transform;
        SetCarVisible();
        NormalCam.enabled = false;
        BonetCam[temp].enabled = true;
        Arrow[temp].SetActive(false);
        InCarArrow[temp].SetActive(true);
        // Matches the bonnet setup just applied, so the first ChangeAngle call moves to view 2.
        CamCurentAngle = 1;
        // GameObject.Find returns null when no object of that name exists, and the bool test then
        // skips the block. When it exists, its AudioListener is removed and one is added to this
        // object, so sound is heard from the camera's position.
        GameObject SOUND = GameObject.Find("SOUND");
        if (SOUND)
        {
            Destroy(SOUND.GetComponent<AudioListener>());
            gameObject.AddComponent<AudioListener>();
        }
    }

    /// <summary>
    /// Activates the chosen car and sets its chase distance and height; every branch sets 2.0 and
    /// 1.0, so any index gets the same values.
    /// </summary>
    void SetCarVisible()
    {
        PlayerCar[temp].SetActive(true);
        Debug.Log(PlayerCar[temp]);

        if (temp == 0)
        {
            distance = 2.0f;
            height = 1.0f;
        }
        else if (temp == 1)
        {
            distance = 2.0f;
            height = 1.0f;
        }
        else if (temp == 2)
        {
            distance = 2.0f;
            height = 1.0f;
        }
        else if (temp == 3)
        {
            distance = 2.0f;
            height = 1.0f;
        }
        else
        {
            distance = 2.0f;
            height = 1.0f;
        }
    }

    /// <summary>
    /// Advances CamCurentAngle and applies the matching view: 1 is the bonnet camera with the
    /// in-car arrow, and 2 to 4 enable NormalCam and the outside arrow at different distance and
    /// height. Starting from Start's value of 1, successive calls give 2, 3, then 4 in the else
    /// branch, which resets the counter to 0 so the next call lands on 1 again.
    /// </summary>
    public void ChangeAngle() 
    {
        CamCurentAngle = CamCurentAngle+1;

        if (CamCurentAngle == 1)
        {
            NormalCam.enabled = false;
            BonetCam[temp].enabled = true;
            Arrow[temp].SetActive(false);
            InCarArrow[temp].SetActive(true);
            Debug.Log("Cam 1");
        }
        else if (CamCurentAngle == 2)
        {
            // distance and height set here are read only by LateUpdate, which keeps moving this
            // object even in bonnet view.
            NormalCam.enabled = true;
            BonetCam[temp].enabled = false;
            Arrow[temp].SetActive(true);
            InCarArrow[temp].SetActive(false);
            distance = 3f;
            height = 1.5f;
            Debug.Log("Cam 2");
        }
        else if (CamCurentAngle == 3)
        {
            NormalCam.enabled = true;
            BonetCam[temp].enabled = false;
            Arrow[temp].SetActive(true);
            InCarArrow[temp].SetActive(false);
            distance = 2.5f;
            height = 2f;
            Debug.Log("Cam 3");
        }
        else
        {
            NormalCam.enabled = true;
            BonetCam[temp].enabled = false;
            Arrow[temp].SetActive(true);
            InCarArrow[temp].SetActive(false);
            Debug.Log("Cam 4");
            distance = 2.0f;
            height = 1.0f;
            // Reset to 0, not 1, because the increment at the top runs before the tests.
            CamCurentAngle = 0;
        }
    }

    /// <summary>
    /// Runs after every Update, so the car has already moved this frame when the camera follows it.
    /// </summary>
    void LateUpdate()
    {
            float wantedRotationAngle = rotationVector.y;
            float wantedHeight = car.position.y + height;
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;
        // LerpAngle takes the shortest way round 360°, so moving from 10° toward 350° turns
        // through 0° rather than back across 180°.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
            // Starts at the car, then steps distance units back along the damped yaw; at yaw 0 and
            // distance 3 this lands 3 units toward -z from the car.
            transform.position = car.position;
            transform.position -= currentRotation * Vector3.forward * distance;
            // Overrides y with the damped height, so only the vertical position lags; the
            // horizontal position is computed fresh each frame from the damped yaw.
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
            // Aims at the car's pivot, so the camera pitches down by the height offset.
            transform.LookAt(car);
    }

    /// <summary>
    /// Reads the car's Rigidbody each physics step; the car must have one, and this object must
    /// carry a Camera.
    /// </summary>
    void FixedUpdate()
    {
        // Velocity is turned into the car's local frame, so z below -0.3 means the car is
        // reversing faster than 0.3 units per second. The wanted yaw then becomes the heading plus
        // 140°, swinging the camera round toward the car's front.
        if (car.InverseTransformDirection(car.GetComponent<Rigidbody>().velocity).z < -0.3)
        {
            rotationVector.y = car.eulerAngles.y + 140;
        }
        else
        {
            rotationVector.y = car.eulerAngles.y;
        }
        //------------------
        float speed = car.GetComponent<Rigidbody>().velocity.magnitude;
        // Example: at 20 units per second the view widens to 60 + 20 × 0.5 = 70 degrees on the
        // Camera attached to this object.
        GetComponent<Camera>().fieldOfView = DefaultFOV + (speed * zoomRacio);
    }

    /// <summary>
    /// Applies fog and skybox for the saved level in a cycle of twelve. With r = level mod 12, r
    /// below 6 turns fog off and uses mymaterial[r]; r from 6 to 11 turns fog on from -5 to 40
    /// units with a grey colour fixed per r and uses mymaterial[r - 6]. Example: level 20 gives r =
    /// 8, fog on with colour 195/255 and mymaterial[2]. Levels outside 0 to 47 match no branch and
    /// leave the scene's existing settings.
    /// </summary>
    public void Check()
    {
        if (PlayerPrefs.GetInt("Choose Level 1") == 0) 
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 1) 
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 2) 
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 3)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 4) 
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 5) 
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[5];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 6) 
        {
            RenderSettings.fog = true;
            // A negative start means the linear fog ramp has already begun at the camera: at
            // distance 0 the fog factor is 40/45, so nearby objects get about 11% fog.
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            // Dividing by 255 converts 0–255 channel values into the 0–1 range Color expects.
            RenderSettings.fogColor = new Color(162f/255f,162f/255f,162f/255f);
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 7) 
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(225f/255f,225f/255f,225f/255f);
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 8) 
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(195f/255f,195f/255f,195f/255f);
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 9) 
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(70f/255f,70f/255f,70f/255f);
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 10) 
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(175f/255f,175f/255f,175f/255f);
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 11) 
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(45f/255f,45f/255f,45f/255f);
            RenderSettings.skybox = mymaterial[5];
        }
        // Starts a new if chain rather than continuing with else-if; because the tested ranges
        // don't overlap, at most one block in the whole method runs.
        if (PlayerPrefs.GetInt("Choose Level 1") == 12)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 13)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 14)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 15)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 16)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 17)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[5];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 18)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(162f / 255f, 162f / 255f, 162f / 255f);
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 19)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(225f / 255f, 225f / 255f, 225f / 255f);
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 20)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(195f / 255f, 195f / 255f, 195f / 255f);
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 21)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(70f / 255f, 70f / 255f, 70f / 255f);
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 22)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(175f / 255f, 175f / 255f, 175f / 255f);
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 23)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(45f / 255f, 45f / 255f, 45f / 255f);
            RenderSettings.skybox = mymaterial[5];
        }
        if (PlayerPrefs.GetInt("Choose Level 1") == 24)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 25)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 26)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 27)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 28)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 29)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[5];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 30)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(162f / 255f, 162f / 255f, 162f / 255f);
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 31)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(225f / 255f, 225f / 255f, 225f / 255f);
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 32)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(195f / 255f, 195f / 255f, 195f / 255f);
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 33)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(70f / 255f, 70f / 255f, 70f / 255f);
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 34)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(175f / 255f, 175f / 255f, 175f / 255f);
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 35)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(45f / 255f, 45f / 255f, 45f / 255f);
            RenderSettings.skybox = mymaterial[5];
        }
        if (PlayerPrefs.GetInt("Choose Level 1") == 36)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 37)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 38)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 39)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 40)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 41)
        {
            RenderSettings.fog = false;
            RenderSettings.skybox = mymaterial[5];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 42)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(162f / 255f, 162f / 255f, 162f / 255f);
            RenderSettings.skybox = mymaterial[0];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 43)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(225f / 255f, 225f / 255f, 225f / 255f);
            RenderSettings.skybox = mymaterial[1];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 44)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(195f / 255f, 195f / 255f, 195f / 255f);
            RenderSettings.skybox = mymaterial[2];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 45)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(70f / 255f, 70f / 255f, 70f / 255f);
            RenderSettings.skybox = mymaterial[3];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 46)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(175f / 255f, 175f / 255f, 175f / 255f);
            RenderSettings.skybox = mymaterial[4];
        }
        else if (PlayerPrefs.GetInt("Choose Level 1") == 47)
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = -5;
            RenderSettings.fogEndDistance = 40;
            RenderSettings.fogColor = new Color(45f / 255f, 45f / 255f, 45f / 255f);
            RenderSettings.skybox = mymaterial[5];
        }
    }
}
