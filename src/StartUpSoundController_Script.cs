using System;
using UnityEngine;

/// <summary>
/// Lives in the first scene and keeps itself across scene loads, so every scene finds it with
/// FindObjectOfType and sends it playButtonSound or setMenuBGMusic.
/// </summary>
[Serializable]
public class StartUpSoundController_Script : MonoBehaviour {
    public AudioSource buttonClick;
    public AudioSource menuBGMusic;
    [NonSerialized]
    public static AudioSource buttonSound;
    public virtual void Start() {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        // Static so that scripts without a reference, such as the pause screen, read its volume.
        buttonSound = buttonClick;
        setMenuBGMusic();
    }

    public virtual void playButtonSound() {
        buttonSound.Play();
    }

    public virtual void setMenuBGMusic() {
        menuBGMusic.Play();
    }

    public virtual void Main() {
    }
}
