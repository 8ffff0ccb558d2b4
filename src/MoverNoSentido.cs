/*
 * Moves alvo each frame by dir times vel per second, along world axes when global is set and local
 * axes otherwise. Start sets alvo to outro's object, or to this transform when outro is absent.
 */
using UnityEngine;

[System.Serializable]
public class MoverNoSentido :MonoBehaviour
{
    public EncontrarObjeto outro;
    public Transform alvo;
    public Vector3 dir = Vector3.zero;
    public float vel = 2f;
    public bool global;

public void Start () {
 if(outro)
  alvo = outro.objeto.transform;
 else
  alvo = transform;
}
 
public void Update() {
 if(global)
  alvo.Translate(dir * vel * Time.deltaTime, Space.World);
 else
  alvo.Translate(dir * vel * Time.deltaTime);
}
}
