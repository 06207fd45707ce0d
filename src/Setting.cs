/*
 * Binds two sliders to PlayerPrefs volume keys; both write the single global AudioListener.volume,
 * so the slider moved last sets the volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{

    [SerializeField]
    Slider sfx;

    [SerializeField]
    Slider music;

    void Start()
    {
       
        music.value = PlayerPrefs.GetFloat("VolumeLevel");
        AudioListener.volume = music.value; 
        sfx.value = PlayerPrefs.GetFloat("Sfx");
        // Runs after the music value is applied, so at start the saved "Sfx" level is the one
        // heard.
        AudioListener.volume = sfx.value;
    }
   
    // Update is called once per frame
    void Update()
    {
    }

    public void sfxHandler()
    {
        AudioListener.volume = sfx.value;
        PlayerPrefs.SetFloat("Sfx", sfx.value);
    }

    public void musicHandler()
    {
        AudioListener.volume = music.value;
        PlayerPrefs.SetFloat("VolumeLevel", music.value);
    }
}
