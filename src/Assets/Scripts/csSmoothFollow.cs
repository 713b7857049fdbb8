using UnityEngine;

/// <summary>
/// Keeps the camera behind its target, catching up with it at the damping rates.
/// </summary>
public class csSmoothFollow : MonoBehaviour
{
    private const float Height = 0.25f;

    public Transform target;
    public float rotationDamping = GameConstants.CameraStartDamping;
    public float distanceDamping = GameConstants.CameraDistanceStartDamping;
    public float TargetDistance = GameConstants.CameraNormalDistance;

    private void LateUpdate()
    {
        if (target == null)
        {
            return;
        }

        float yaw = transform.rotation.eulerAngles.y;
        float turn = ((target.rotation.eulerAngles.y - yaw) % 360f + 540f) % 360f - 180f;
        yaw += turn * Mathf.Clamp(rotationDamping * Time.deltaTime, 0f, 1f);
        Quaternion rotation = Quaternion.Euler(0f, yaw, 0f);

        Vector3 wanted = target.position - rotation * Vector3.forward * TargetDistance + Vector3.up * Height;
        transform.position = Vector3.Lerp(transform.position, wanted, distanceDamping * Time.deltaTime);
        transform.rotation = rotation;
    }
}
