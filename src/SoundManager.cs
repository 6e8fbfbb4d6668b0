/*
 * Gives the rest of the game one static handle, set in Awake, through which each sound is played
 * on its own AudioSource assigned in the inspector, so callers choose a sound by method rather
 * than by clip. Most methods play one fixed source. The potion and burner methods pick from a
 * list: the first picks at random, the second by index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds, one AudioSource each. Muting is left to AudioListener.volume, which
/// GameManager sets from the saved AudioOn.
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Each SoundManager overwrites this in its Awake and nothing clears it, so callers reach the
    /// one that woke last; a caller running before any Awake finds it null.
    /// </summary>
    public static SoundManager instance;

    public AudioSource curtainSound;
    public AudioSource purchaseSound;
    public List<AudioSource> potionSounds;
    public AudioSource coinSound;
    public AudioSource coinCollectSound;
    public AudioSource diamondCollectSound;
    public AudioSource explosionSound;
    public AudioSource failSound;
    public AudioSource newHiscoreSound;
    public AudioSource slowDownSound;
    public AudioSource speedUpSound;
    public AudioSource spinClickSound;
    // One starting sound per burner, in the order of GameManager.burnerHolder's children.
    public List<AudioSource> burnerStartSounds;
    public AudioSource coldWaterSplashSound;
    public AudioSource boxSmashSound;
    public AudioSource reachedHiscoreSound;
    public AudioSource plopSound;

    void Awake()
    {
        instance = this;
    }

    public void CurtainFunction()
    {
        curtainSound.Play();
    }

    public void PurchaseSound()
    {
        purchaseSound.Play();
    }

    public void RandomPotionSound()
    {
        // With int arguments Random.Range excludes the upper bound, so with three potion sounds
        // the index is 0, 1 or 2; an empty list gives index 0, and the indexer throws.
        potionSounds[Random.Range(0, potionSounds.Count)].Play();
    }

    public void CoinSound()
    {
        coinSound.Play();
    }

    public void CoinCollectFunction()
    {
        coinCollectSound.Play();
    }

    public void DiamondCollectFunction()
    {
        diamondCollectSound.Play();
    }

    public void ExplosionSound()
    {
        explosionSound.Play();
    }

    public void FailFunction()
    {
        failSound.Play();
    }

    public void NewHiscore()
    {
        newHiscoreSound.Play();
    }

    public void SlowDownFunction()
    {
        slowDownSound.Play();
    }

    public void SpeedUpFunction()
    {
        speedUpSound.Play();
    }

    public void SpinClickFunction()
    {
        spinClickSound.Play();
    }

    public void BurnerStartingOrders(int burner)
    {
        // burner is used directly as the list index, so it must lie between 0 and
        // burnerStartSounds.Count - 1. For example, 2 plays the third entry, and any value outside
        // that range throws.
        burnerStartSounds[burner].Play();
    }

    public void ColdWaterSplashSound()
    {
        coldWaterSplashSound.Play();
    }

    public void BoxSmashFunction()
    {
        boxSmashSound.Play();
    }

    public void ReachedHiscore()
    {
        reachedHiscoreSound.Play();
    }

    public void PlopSound()
    {
        plopSound.Play();
    }
}
