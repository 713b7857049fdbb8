using UnityEngine;

/// <summary>
/// Plays the game's sounds through the audio source beside it.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Manager;

    public AudioClip MenuBongoTry;
    public AudioClip MenuBack;
    public AudioClip MenuForward;
    public AudioClip GranSlide;
    public AudioClip MoneyChing;
    public AudioClip Powerup;
    public AudioClip Splat;
    public AudioClip GranTripSplat;
    public AudioClip Jump;
    public AudioClip ShopUpgrade;
    public AudioClip FemaleDeath;
    public AudioClip MaleDeath;

    private AudioSource m_Source;

    private void Awake()
    {
        Manager = this;
        m_Source = GetComponent<AudioSource>();
        if (m_Source == null)
        {
            m_Source = gameObject.AddComponent<AudioSource>();
        }
    }

    public void PlaySound(AudioClip clip)
    {
        if (clip != null)
        {
            m_Source.PlayOneShot(clip);
        }
    }

    public static void PlayMenuBack()
    {
        Manager.PlaySound(Manager.MenuBack);
    }

    public static void PlayMenuForward()
    {
        Manager.PlaySound(Manager.MenuForward);
    }

    public static void PlayJump()
    {
        Manager.PlaySound(Manager.Jump);
    }

    public static void PlayShopUpgrade()
    {
        Manager.PlaySound(Manager.ShopUpgrade);
    }

    public static void PlayFemaleDeath()
    {
        Manager.PlaySound(Manager.FemaleDeath);
    }

    public static void PlayMaleDeath()
    {
        Manager.PlaySound(Manager.MaleDeath);
    }
}
