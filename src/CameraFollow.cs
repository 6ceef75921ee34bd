/*
 * Moves this object each frame to trail Target: it eases its own rotation toward the target's,
 * sets itself Distance behind along that eased direction, shifts it along the target's up axis and
 * then turns to look at the target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform Target;

    private Transform SelfTF;

    public float Distance = 7.5f;
    public float Height = 2.5f;
    public float RotaionDamping = 2f;

    void Start()
    {
        SelfTF = transform;
    }

    void LateUpdate()
    {
        if (Target == null)
        {
            return;
        }

        float currentXAngle = SelfTF.eulerAngles.x;
        float currentYAngle = SelfTF.eulerAngles.y;
        float currentZAngle = SelfTF.eulerAngles.z;
        // The step is RotaionDamping times frame time, e.g. 2 × 0.016 ≈ 0.03, so about 3% of each
        // angle gap closes per frame; LerpAngle goes the short way round 360°.
        currentXAngle = Mathf.LerpAngle(SelfTF.eulerAngles.x, Target.eulerAngles.x, RotaionDamping * Time.deltaTime);
        currentYAngle = Mathf.LerpAngle(SelfTF.eulerAngles.y, Target.eulerAngles.y, RotaionDamping * Time.deltaTime);
        currentZAngle = Mathf.LerpAngle(SelfTF.eulerAngles.z, Target.eulerAngles.z, RotaionDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(currentXAngle, currentYAngle, currentZAngle);

        SelfTF.position = Target.position;
        SelfTF.position -= currentRotation * Vector3.forward * Distance;
        SelfTF.position += Target.up * Height * Time.deltaTime;

        SelfTF.LookAt(Target);
    }
}
