/*
 * After a 3.5 second splash, finds the scene loader and asks it to load "MainMenu".
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour
{

    void Start()
    {


        StartCoroutine(Wait());


    }


    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3.5f);
        bl_SceneLoader loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
        loader.LoadLevel("MainMenu");

    }



}
