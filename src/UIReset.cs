/*
 * Snapshots the local position, rotation and scale each time the object is enabled and restores
 * them when it is disabled, so changes made while it is active do not carry over to the next
 * showing.
 */
using UnityEngine;

public class UIReset : MonoBehaviour 
{
    float posX;
    float posY;
    float posZ;

    Quaternion rotation;

    float scaleX;
    float scaleY;
    float scaleZ;

    void OnEnable()
    {
        posX = transform.localPosition.x;
        posY = transform.localPosition.y;
        posZ = transform.localPosition.z;
    
        rotation = transform.localRotation;

        scaleX = transform.localScale.x;
        scaleY = transform.localScale.y;
        scaleZ = transform.localScale.z;
    }

    void OnDisable()
    {
        SetPos();
    }

    void SetPos()
    {
        transform.localPosition = new Vector3(posX, posY, posZ);

        transform.localRotation = rotation;

        transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
    }
}
