/*
 * Spawns the saved car prefab and makes the main camera follow its MainCar child each physics
 * step, leading a little in the direction of travel and easing field of view toward 25.
 * gameMainCar is static, so it is shared by every instance and readable from other classes.
 */
using UnityEngine;

public class SmoothCameraForCar : MonoBehaviour
{
    public static GameObject gameMainCar;
    public float camMovingSpeed = 0.75f;
    float maxFeildOfView, myOffset;
    void Start()
    {
        GenerateCar();
    }

    void FixedUpdate()
    {
        if (gameMainCar)
        {
            float tempVelocityX = gameMainCar.GetComponent<Rigidbody2D>().velocity.x;
            // The lead offset drifts 0.02 per step toward the direction of motion while horizontal
            // speed exceeds 1, stopping once past ±3; between -1 and 1 it holds.
            if (tempVelocityX < -1 && myOffset > -3)
            {
                myOffset -= 0.02f;
            }
            else if (tempVelocityX > 1 && myOffset < 3)
            {
                myOffset += 0.02f;
            }
            // The -20 z keeps the camera behind the car; camMovingSpeed is the lerp fraction
            // covered each step.
            Camera.main.gameObject.transform.position = Vector3.Lerp(Camera.main.gameObject.transform.position, gameMainCar.transform.position + new Vector3(myOffset, 0, -20), camMovingSpeed);
            // Field of view approaches 25 gradually, scaled by frame time rather than jumping.
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 25, 0.4f * Time.deltaTime);
        }
    }

    void GenerateCar()
    {
        // The prefab index is the saved car number; the car spawns at (0, 1, 1).
        GameObject tempCar = (GameObject)Instantiate(GameCarManager.instance.PlayableCarArray[DataPreferance.instance.getCurrentCarNumber()], new Vector3(0, 1f, 1f), Quaternion.identity);
        tempCar.SetActive(true);
        // The camera tracks the child named MainCar, not the spawned root.
        gameMainCar = tempCar.transform.Find("MainCar").gameObject;
    }
}
