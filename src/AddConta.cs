/// <summary>
/// On each enable, adds soma to a Contador, turns on its ligar behaviour at the limit, then
/// disables itself.
/// </summary>
public class AddConta : UnityEngine.MonoBehaviour
{
public string nome;
public float soma;
public Contador contador;
public bool resetar;
public virtual void OnEnable()
{
if(resetar)
{
contador.valor = contador.original;
contador.enabled = true;
}
if(contador.enabled)
{
contador.valor+=soma;
// This needs an exact match, so a sum that skips past limite never triggers.
if(contador.valor == contador.limite)
{
contador.ligar.enabled = true;
if(!contador.loop)
{
contador.valor = contador.limite;
contador.enabled = false;
}
else
{
contador.valor = contador.original;
}
}
}
enabled = false;
}
}
