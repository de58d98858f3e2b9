using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Runs the round: releases helicopters one at a time, counts the timer down, and shows the
/// warning, lose and win panels.
/// </summary>
public class GameController : MonoBehaviour
{
    public Helicoptero[] helicopteros;
    private int helicopterosLiberados;
    /// <summary>
    /// Static; Start sets it to 0 for each round. Each helicopter adds one when both its parts
    /// arrive.
    /// </summary>
    public static int cont=0;
    public int timeGame;
    public TextMeshProUGUI time;
    public GameObject cronOk;
    public GameObject croAlert;
    public GameObject gameOver;
    public GameObject win;

    void Start()
    {
        cont=0;
        StartCoroutine(TimeHel());
        StartCoroutine(TimeGame());
        
    }

    void Update()
    {
        // Pads to three digits, e.g. 7 shows as "007".
        time.text = timeGame.ToString("000");
        if(timeGame<=15){
            croAlert.SetActive(true);
            cronOk.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        // Win needs exactly four rescues.
        if (GameController.cont == 4){
        
            win.SetActive(true);
        }
        
    }
    /// <summary>
    /// Starts one helicopter every 30 seconds, in array order, with the first one at once.
    /// </summary>
    IEnumerator TimeHel(){
        for(int i=0;i<helicopteros.Length;i++){
            helicopteros[i].isMoving=true;
            helicopterosLiberados+=1;
            yield return new WaitForSeconds(30);
        }
        
        
    }
    /// <summary>
    /// Runs timeGame times, or stops at a win. Realtime waits keep counting even after
    /// Time.timeScale is set to 0.
    /// </summary>
    IEnumerator TimeGame(){
        for(int i=timeGame;i>0;i--){
            if (GameController.cont == 4) yield break;
            timeGame-=1;
            yield return new WaitForSecondsRealtime(1.0f);
            Debug.Log(timeGame);
        }
        // Reached after the starting timeGame seconds, or at once if timeGame starts at zero or
        // below.
        gameOver.SetActive(true);
        
    }
}
