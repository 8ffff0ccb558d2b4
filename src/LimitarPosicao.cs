/*
 * On enable, clamps the object's world position axis by axis into the box from min to max, then
 * disables itself, so it acts once per enabling.
 */
using UnityEngine;

[System.Serializable]
public class LimitarPosicao : MonoBehaviour
{
   public Vector3 max;
   public Vector3 min;
public void OnEnable () {
   if(transform.position.x > max.x) {
    var p = transform.position;
    p.x = max.x;
    transform.position = p;
   }
   if(transform.position.y > max.y) {
    var p = transform.position;
    p.y = max.y;
    transform.position = p;
   }
   if(transform.position.z > max.z) {
    var p = transform.position;
    p.z = max.z;
    transform.position = p;
   }
   // Max is applied before min. With max.x 5 and min.x 10, an x of 7 becomes 5 and then 10, so min
   // wins.
   if(transform.position.x < min.x) {
    var p = transform.position;
    p.x = min.x;
    transform.position = p;
   }
   if(transform.position.y < min.y) {
    var p = transform.position;
    p.y = min.y;
    transform.position = p;
   }
   if(transform.position.z < min.z) {
    var p = transform.position;
    p.z = min.z;
    transform.position = p;
   }
  enabled = false;
}
}
