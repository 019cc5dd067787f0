/*
 * A serializable holder for one audio source used as an effect.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundEffect
{
    public AudioSource Source;
}
