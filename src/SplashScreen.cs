/*
 * Waits five seconds of scaled time after the splash loads, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
  
  public SplashScreen()
  {
  }
 

  void Awake()
  {
    StartCoroutine(MyLoadLevel(5.0f, 1));
  }

  IEnumerator MyLoadLevel(float delay, int level)
  {
    yield return new WaitForSeconds(delay);
    Application.LoadLevel(level);
  }

}
