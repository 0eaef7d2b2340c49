/*
 * Plays an AudioSource as background music or as an effect, gated by the music and effects
 * switches in GameConfig. The first Start to run while isInitSoundConfig is false loads both
 * switches from PlayerPrefs. Start then begins the music, or plays an effect if playAwake is set,
 * when the matching switch is on. Later calls go through MuicSoundPlay or EffectSoundPlay, which
 * re-read the switches each time.
 */
using Assets.Scripts;
using UnityEngine;

public class Sound2D : MonoBehaviour {

    public AudioSource sound;
    public AudioSource sound2;
    public AudioSource sound3;

    public bool isBGM;
    public bool playAwake;
    public bool isRandom;
    private bool EffectSoundOn = GameConfig.isSfx;
    private bool BGMSoundOn = GameConfig.isMuic;

    // Use this for initialization
    void Start () {

        if (GameConfig.isInitSoundConfig == false)
        {
            GameConfig.isInitSoundConfig = true;
            // A missing key defaults to "true", and any stored value other than exactly "true"
            // turns the switch off.
            string isMusic = PlayerPrefs.GetString("isMusic", "true");
            if (isMusic == "true") {
                GameConfig.isMuic = true;
            }
            else {
                GameConfig.isMuic = false;
            }

            string isSfx = PlayerPrefs.GetString("isSfx", "true");
            if (isSfx == "true") {
                GameConfig.isSfx = true;
            }
            else {
                GameConfig.isSfx = false;
            }
        }

        EffectSoundOn = GameConfig.isSfx;
        BGMSoundOn = GameConfig.isMuic;

        if (isBGM & BGMSoundOn)
        {
            MuicSoundPlay();
        }
        else if (playAwake & EffectSoundOn)
        {
            PlaySound();
        }

    }

    public void MuicSoundPlay()
    {
        BGMSoundOn = GameConfig.isMuic;
        // Music starts even when switched off, but it is muted, so the clip runs silently.
        sound.Play();
        if (BGMSoundOn)
        {
            sound.mute = false;
        }
        else {
            sound.mute = true;
        }
    }

    public void EffectSoundPlay()
    {
        EffectSoundOn = GameConfig.isSfx;
        
        if (EffectSoundOn)
        {
            PlaySound();
        }
    }

    void PlaySound() {

        // Integer Random.Range excludes the upper bound, giving 1 to 3, so each of the three
        // sources is equally likely. sound2 and sound3 are needed only when isRandom is set.
        int clip = UnityEngine.Random.Range(1, 4);
        if (isRandom) {
            switch (clip)
            {
                case 1:
                    sound.Play();
                    break;
                case 2:
                    sound2.Play();
                    break;
                case 3:
                    sound3.Play();
                    break;
                default:
                    break;
            }
        }
        else {
            sound.Play();
        }
        
    }

    // Update is called once per frame
    void Update () {
		
	}

}
