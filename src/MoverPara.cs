using UnityEngine;

[System.Serializable]
public class MoverPara : MonoBehaviour
{
   // Change this to move the rigidbody
    public Vector3 direction = new Vector3 (0, 0, 0);
    
/// <summary>
/// Since direction is local, a rotated object moves along its own axes, at direction units per
/// second.
/// </summary>
public void FixedUpdate() {
       // The code converts the direction to world coordinates
       Vector3 worldSpaceVelocity  = transform.TransformDirection(direction);
       
       // Move the rigidbody in world coodinates
       rigidbody.MovePosition(rigidbody.position + worldSpaceVelocity * Time.deltaTime);
}
}
