/*
 * Drives the rider's audio sources: OneSound plays one OneSounds clip by index, SlideLoop starts
 * or stops the grind loop and the Vol methods set loop volumes. GamePaused pauses both loops and
 * later resumes them where they stopped.
 */
using UnityEngine;

//Sounds of the rider (on the child "Sounds" of the player): one-shot sounds, rolling and grind loops

[System.Serializable]
public class SoundScript : MonoBehaviour
{
    public AudioSource[] OneSounds = new AudioSource[4];//0-jump,1-land,2-fall,3-challenge completed
    public AudioSource DriveSound;
    public AudioSource SlideSound;

    public virtual void OneSound(int val)
    {
        // An index outside the array throws IndexOutOfRangeException.
        OneSounds[val].Play();
    }

    public virtual void SlideLoop(bool val)
    {
        if (val)
        {
            SlideSound.Play();
        }
        else
        {
            SlideSound.Stop();
        }
    }

    public virtual void DriveSoundVol(float val)
    {
        DriveSound.volume = val;
    }

    public virtual void SlideSoundVol(float val)
    {
        SlideSound.volume = val;
    }

    public virtual void GamePaused(bool val)
    {
        if (val)
        {
            DriveSound.Pause();
            SlideSound.Pause();
        }
        else
        {
            DriveSound.UnPause();
            SlideSound.UnPause();
        }
    }
}
