using UnityEngine;

/// <summary>
/// Moves alvo through pos in order, easing toward each point and waiting pos[i].tempo seconds
/// there.
/// </summary>
[System.Serializable]
public class MoverEAguardar : MonoBehaviour
{
 public string nome;
 private GameObject alvo;
 public EncontrarObjeto outro;
 public PosicaoAlvo[] pos;
 public int[] roteiro;
 public int indice;
 public bool loop = true;
 public float crono;
 
public void OnEnable () {
 VerOutro();
}
 
public void VerOutro () {
  if(outro) 
   alvo = outro.objeto;
  else
   alvo = gameObject;
  VerAlvo();
}
 
public void VerAlvo () {
 if(alvo) {
  indice = 0;
  // Snaps to the first point and aims at the second, so pos must not be empty.
  alvo.transform.position= pos[indice].pos.position;
  indice ++;
 }
 else
  // Tries again next frame, until outro has found its object.
  Invoke("VerOutro", 0);
}
 
public void Update () {
 Executar();
}
 
public void Executar () {
 if(!alvo)
  return;
 // At the end it stops, or heads back to the first point when loop is set.
 if(indice >= pos.Length) {
  if(!loop)enabled = false;
  else indice = 0;
 }
 else
   if(Vector3.Distance(alvo.transform.position, pos[indice].pos.position) > 0.001f) {
    // Lerp by vel*deltaTime eases in: at vel 5 and 60 fps each frame covers about 8% of the gap
    // left.
    alvo.transform.position = Vector3.Lerp(alvo.transform.position, pos[indice].pos.position, pos[indice].vel * Time.deltaTime);
   }
   else {
     crono += Time.deltaTime;
     if(crono >= pos[indice].tempo) {
      indice ++;
      crono = 0;
     }
   }
}
}

[System.Serializable]
public class PosicaoAlvo {
   public Transform pos;
   public float tempo;
   public float vel = 5;
}
