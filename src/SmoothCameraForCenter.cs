/*
 * Spawns the first car in CarArray and eases the main camera toward it each physics step. Step
 * speed grows with distance, and when the car is near, the lerp fraction drops to 0.25 for a
 * softer approach; otherwise the inspector value is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmoothCameraForCenter : MonoBehaviour
{
    public GameObject[] CarArray;
    public float interpVelocity;
    public Slider carSlider;
    public float camMovingSpeed = 0.75f;
    GameObject gameMainCar;
    float savedMovingSpeed;

    void Start()
    {
        // Keeps the inspector value so it can be restored after being lowered.
        savedMovingSpeed = camMovingSpeed;
        GenerateCar();
    }

    void FixedUpdate()
    {
        if (gameMainCar)
        {
            Vector3 currentPosition = Camera.main.gameObject.transform.position;
            // Matching z makes the difference measure only the x/y gap to the car.
            currentPosition.z = gameMainCar.transform.position.z;
            Vector3 nextPosition = gameMainCar.transform.position;
            Vector3 posDiff = nextPosition - currentPosition;
            // Speed is five times the distance: 0.3 units away gives 1.5, below 2, so the lerp
            // fraction drops to 0.25.
            interpVelocity = posDiff.magnitude * 5f;
            Vector3 newPos = Camera.main.gameObject.transform.position + (posDiff.normalized * interpVelocity * Time.deltaTime);
            if (interpVelocity < 2)
            {
                camMovingSpeed = 0.25f;
            } else
            {
                camMovingSpeed = savedMovingSpeed;
            }
            // Blends from the current position toward the stepped position rather than jumping to
            // it.
            Camera.main.gameObject.transform.position = Vector3.Lerp(Camera.main.gameObject.transform.position, newPos, camMovingSpeed);
        }
    }

    void GenerateCar()
    {
        // Always spawns the first prefab at (0, 0, 1).
        gameMainCar = (GameObject)Instantiate(CarArray[0], new Vector3(0f, 0f, 1f), Quaternion.identity);
    }
}
