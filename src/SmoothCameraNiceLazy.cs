/*
 * Eases this transform's x and y toward the target in LateUpdate with SmoothDamp, keeping its own
 * z.
 */
using UnityEngine;

public class SmoothCameraNiceLazy : MonoBehaviour
{

    public Transform target;
    public float smoothing = 0.3f;
    Transform thisTrans;
    /// <summary>
    /// Per-axis velocity carried between frames; SmoothDamp reads and updates it by reference.
    /// </summary>
    Vector2 velocity;

    void Awake()
    {
        thisTrans = transform;
    }

    void LateUpdate()
    {
        Vector3 pos = thisTrans.position;
        // smoothing is roughly the time taken to reach the target.
        pos.x = Mathf.SmoothDamp(thisTrans.position.x, target.position.x, ref velocity.x, smoothing);
        pos.y = Mathf.SmoothDamp(thisTrans.position.y, target.position.y, ref velocity.y, smoothing);
        thisTrans.position = pos;
    }
}
