/*
 * On enable, gives the rigidbody one impulse with random x and z between -vel and vel, keeping
 * direction's existing y.
 */
using UnityEngine;

[System.Serializable]
public class MoverDirAleatoria : MonoBehaviour
{
    public float vel = 8.9f;
    public Vector3 direction;
public void OnEnable () {
       direction = new Vector3 ((Random.Range(-1f, 1f)) * vel, direction.y, (Random.Range(-1f, 1f)) * vel);
       rigidbody.AddForce (direction, ForceMode.Impulse);
}
 
public void FixedUpdate() {
}
}
