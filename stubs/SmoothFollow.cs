// Stand-in for the third-party camera script SmoothFollow (Unity standard asset): each LateUpdate the
// camera damps its y-rotation and height toward the target and sits `distance` behind it, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    void LateUpdate()
    {
        if (!target) return;

        float currentYAngle = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
        float currentHeight = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);

        Vector3 pos = target.position - (Quaternion.Euler(0, currentYAngle, 0) * Vector3.forward) * distance;
        pos.y = currentHeight;
        transform.position = pos;
        transform.LookAt(target);
    }
}
