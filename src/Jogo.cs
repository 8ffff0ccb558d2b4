/*
 * Runs a timed quiz in which the player clicks the state matching a shown name or capital. Jogar
 * resets the counters and hides every state. Embaralhar draws the first target from the pool of
 * states not yet asked. Corrigir takes each clicked id, scores it against atual and either draws
 * the next target or calls Fim once the pool is empty. FixedUpdate advances the clocks only while
 * cronometra is true. Fim stops them, submits stats and shows the summary.
 */
using System;
using UnityEngine;
[Serializable]
public class Jogo : MonoBehaviour
{
    public TextMesh timer;
    /// <summary>
    /// Seconds within the current minute, reset to zero at 60.
    /// </summary>
    public float tempo;
    public int crono;
    /// <summary>
    /// Total elapsed seconds of the round; crono is its whole-second part.
    /// </summary>
    public float c;
    public Melhor melhor;
    public TextMesh resulta;
    public float total;
    public float acertos;
    public int resultado=100;
    public int modo;
    public int pontos;
    public int atual;
    public Estado[] estados;
    public TextMesh nomeAtual;
    public int tentativas;
    /// <summary>
    /// Pool of states still to be asked; removal builds a new array, so estados keeps every state.
    /// </summary>
    public Estado[] listaAtual;
    public GameObject menu;
    public GameObject jogo;
    public bool cronometra;
    public int minutos;
    public int seconds;
    public int milesimos;
    public string ss="0000";
    /// <summary>
    /// Seconds since the last correct answer, used as that state's answer time.
    /// </summary>
    public float relativo;
    float ff;
    public Fade fade;
    public Transformar piscar;
    public TocarSom samba;
    public TocarSom onda;
    public TocarSom tocaAcerto;
    public TocarSom tocaErro;
    public TocarSom tocaFim;
    float precisao;
    public GameObject especial;
    public TextMesh nota;
    public Jogar botaoFinal;
    public TextMesh botaoFinalTexto;
    public GameObject finalmente;
    public Melhor reserva;
    public TextMesh best;
    public TextMesh bestTime;
    
    public virtual void Awake () 
    {
        // Points the pool at the full list.
        listaAtual = estados;
    }
    public virtual void Menu () 
    {
        // Disables each click so the map can't be answered behind the menu.
        foreach(Estado estado in estados)
        {
            estado.click.enabled = false;
        }
        cronometra = false;
        especial.SetActive(false);
        fade.enabled = true;
        resulta.gameObject.SetActive(false);
        finalmente.SetActive(false);
        jogo.SetActive(false);
        menu.SetActive(true);
        samba.enabled = true;
    }
    
    public virtual void Jogar () 
    {
        c = 0;
        crono = 0;
        especial.SetActive(false);
        tempo = 0;
        minutos = 0;
        relativo = 0;
        onda.enabled = true;
        listaAtual = estados;
        total = 0;
        acertos = 0;
        // Counts the current try, starting at one, rather than misses so far.
        tentativas = 1;
        resultado = 100;
        resulta.text = "100 %";
        foreach(Estado estado in estados)
        {
            estado.gameObject.renderer.enabled = false;
            estado.click.enabled = true;
            estado.resetCor.enabled = true;
        }
        menu.SetActive(false);
        finalmente.SetActive(false);
        jogo.SetActive(true);
        resulta.gameObject.SetActive(true);
        // Draws the first target only after the pool has been reset.
        Embaralhar();
        cronometra = true;
    }
    
    public virtual void FixedUpdate () 
    {
        if(cronometra == false) return;
        tempo += Time.deltaTime;
        c += Time.deltaTime;
        crono = (int)c;
        relativo += Time.deltaTime;
        if( tempo >= 60)
        {
            // Minutes stop at 99, but tempo still wraps each minute.
            if(minutos<99)
            minutos++;
            tempo=0;
        }
        // Example: tempo 7.256 gives seconds 7 and milesimos floor(725.6) = 725, shown as
        // "00:07:25".
        ff = tempo;
        seconds = Mathf.FloorToInt(ff);
        string str = null;
        ff = (tempo / 0.01f);
        milesimos = Mathf.FloorToInt(ff);
        if(minutos<0)
        str = "00";
        else if(minutos<10)
        str += "0" + minutos;
        else
        str += minutos;
        str+= ":";
        if(seconds<10)
        str += "0" + seconds;
        else
        str += seconds;
        ss=milesimos.ToString();
        // Only the last two digits of the hundredths count are shown.
        if(ss.Length>1)
        str += ":" + ss[ss.Length-2] + ss[ss.Length-1];
        else
        str+= ":00";
        timer.text = str;
    }
    
    public virtual void OnEnable () 
    {
        // Numbers each state by its index, so an id also indexes estados in Corrigir and
        // Embaralhar.
        int i=0;
        foreach(Estado estado in estados)
        {
            estado.id=i;
            i++;
        }
    }
    
    public virtual void Corrigir ( int id ) 
    {
        // Counts every click, right or wrong, as the accuracy denominator.
        total++;
        if(id==atual)
        {
            // Stores the answer time in hundredths, for example 2.5 s as 250; melhor.recorde stays
            // in seconds.
            estados[id].recorde = (int)(relativo / 0.01f);
            if(relativo < melhor.recorde)
            {
                melhor.recorde = relativo;
                melhor.id = id;
                if(modo==0)
                melhor.nome = estados[id].nome;
                else
                melhor.nome = estados[id].capital;
            }
            relativo = 0;
            tocaAcerto.enabled = true;
            acertos++;
            // The first try scores 3 (red), the second 2 (blue) and the third 1 (cyan). From the
            // fourth try on, the state was already revealed in white on the fourth miss, so a
            // correct answer scores nothing.
            if(tentativas==1)
            {
                pontos +=3;
                estados[atual].mudarCor.cor = Color.red;
                estados[atual].mudarCor.enabled = true;
                estados[atual].gameObject.renderer.enabled = true;
            }
            else
            if(tentativas==2)
            {
                pontos +=2;
                estados[atual].mudarCor.cor = Color.blue;
                estados[atual].mudarCor.enabled = true;
                estados[atual].gameObject.renderer.enabled = true;
            }
            else
            if(tentativas==3)
            {
                pontos ++;
                estados[atual].mudarCor.cor = Color.cyan;
                estados[atual].mudarCor.enabled = true;
                estados[atual].gameObject.renderer.enabled = true;
            }
            estados[atual].click.enabled = false;
            // The current target was already removed from listaAtual, so an empty pool means every
            // state has been asked.
            if(listaAtual.Length>0)
            Embaralhar();
            else
            Fim();
        }
        else
        {
            tocaErro.enabled=true;
            tentativas ++;
            // Only the fourth try reveals the answer; later misses keep counting without changing
            // it.
            if(tentativas==4)
            {
                estados[atual].mudarCor.cor = Color.white;
                estados[atual].mudarCor.enabled = true;
                estados[atual].gameObject.renderer.enabled = true;
            }
        }
        // total is a float, so this divides as floats. For example, 9 right of 12 clicks gives 75.
        precisao = ( acertos / total );
        precisao*=100;
        resultado = (int)precisao;
        resulta.text = string.Empty + resultado + " %";
    }
    
    public virtual void Embaralhar () 
    {
        piscar.enabled = true;
        tentativas = 1;
        // The upper bound is exclusive, so i is a valid index. The pool must not be empty, which
        // Corrigir checks before calling.
        int i = UnityEngine.Random.Range(0,listaAtual.Length);
        atual = listaAtual[i].id;
        UnityScript.Lang.Array temp = new UnityScript.Lang.Array(listaAtual);
        temp .RemoveAt(i);
        listaAtual = ((Estado[])(temp.ToBuiltin(typeof(Estado))) );
        if(modo==0)
        nomeAtual.text = estados[atual].nome;
        else
        nomeAtual.text = estados[atual].capital;
    }
    
    public virtual void Fim () 
    {
        cronometra = false;
        foreach(Estado estado in estados)
        {
            // Sends each state's answer time in hundredths to the page's stats function through
            // Application.ExternalCall.
            Application.ExternalCall("kongregate.stats.submit",(estado.nome + "(ms)"),estado.recorde);
        }
        ff = (melhor.recorde  / 0.01f);
        milesimos = Mathf.FloorToInt(ff);
        Application.ExternalCall("kongregate.stats.submit","all", milesimos);
        Application.ExternalCall("kongregate.stats.submit","Result", resultado);
        Application.ExternalCall("kongregate.stats.submit","Time", crono);
        // Example: a best of 75.5 s gives minutos 1, seconds 15 and milesimos 7550, shown as
        // "01:15:50".
        ff = (melhor.recorde / 60);
        minutos = Mathf.FloorToInt(ff);
        seconds = (int)(melhor.recorde % 60);
        string melhorTempo = null; 
        if(minutos>0)
        {
            if(minutos<10)
            melhorTempo="0";
            melhorTempo+=minutos.ToString();
        }
        else
        melhorTempo = "00";
        melhorTempo+=":";
        if(seconds>=10)
        melhorTempo+=seconds;
        else
        melhorTempo+="0"+seconds;
        ss=milesimos.ToString("00");
        // The last two digits of hundredths show the fraction of a second, for example 12.34 s
        // gives 1234, shown as "34", and 0.05 s gives "05".
        melhorTempo+=":"+ss[ss.Length-2]+ss[ss.Length-1];
        bestTime.text = melhorTempo;
        if(modo==0)
        best.text = estados[melhor.id].nome;
        else
        best.text = estados[melhor.id].capital;
        Vector3 posicao = best.gameObject.transform.position;
        posicao.x=40;
        best.gameObject.transform.position = posicao;
        tocaFim.enabled = true;
        jogo.SetActive(false);
        // Grades accuracy by the first threshold it reaches, from 100 down to 50.
        if(resultado == 100)
        nota.text = "Perfect!!!";
        else
        if(resultado >=95)
        nota.text = "Supreme";
        else
        if(resultado >= 90)
        nota.text = "Amazing!";
        else
        if(resultado >= 85)
        nota.text = "Great!";
        else
        if(resultado >= 70)
        nota.text = "Good";
        else
        if(resultado >= 50)
        nota.text = "Average";
        else
        nota.text = "Low accuracy";
        // Sets the replay button to the other mode.
        if(modo==0)
        {
            botaoFinalTexto.text = "by Capital";
            botaoFinal.modo =1;
            
        }
        else
        {
            botaoFinalTexto.text = "by State";
            botaoFinal.modo = 0;
        }
        finalmente.SetActive(true);
        // Places the highlight over the fastest state, changing x and y but keeping its z.
        Vector3 posicaoEspecial = especial.transform.position;
        posicaoEspecial.x=estados[melhor.id].gameObject.transform.position.x;
        especial.transform.position = posicaoEspecial;
        posicaoEspecial = especial.transform.position;
        posicaoEspecial.y=estados[melhor.id].gameObject.transform.position.y;
        especial.transform.position = posicaoEspecial;
        especial.SetActive(true);
    }
    
}
