/*
 * Exposes parameterless methods suited to UI button events. Each finds a named object under Sound
 * by path and plays its Sound2D effect, which stays silent while effects are switched off.
 */
using UnityEngine;

public class SoundMainFind : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    public void playClick1() {
        GameObject.Find("Sound/Click1").GetComponent<Sound2D>().EffectSoundPlay();
    }

    public void playClick2()
    {
        GameObject.Find("Sound/Click2").GetComponent<Sound2D>().EffectSoundPlay();
    }

    public void playClick3()
    {
        GameObject.Find("Sound/Click3").GetComponent<Sound2D>().EffectSoundPlay();
    }

    public void playPaper()
    {
        GameObject.Find("Sound/Paper").GetComponent<Sound2D>().EffectSoundPlay();
    }


}
