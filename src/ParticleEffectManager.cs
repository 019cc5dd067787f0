using UnityEngine;

/// <summary>
/// Plays the game's particle effects; Init makes one of each, kept under this object.
/// </summary>
public class ParticleEffectManager : MonoBehaviour
{
    /// <summary>
    /// In eParticleEffect order.
    /// </summary>
    public GameObject[] EffectPrefabs;

    private GameObject[] _effects;

    public void Init()
    {
        _effects = new GameObject[EffectPrefabs.Length];
        for (int i = 0; i < EffectPrefabs.Length; i++)
        {
            _effects[i] = Instantiate(EffectPrefabs[i]);
            _effects[i].transform.parent = transform;
            _effects[i].SetActive(false);
        }
    }

    public ParticleSystem Play(eParticleEffect effect, Vector3 position)
    {
        GameObject go = _effects[(int)effect];
        go.transform.position = position;
        go.SetActive(true);
        ParticleSystem particles = go.GetComponent<ParticleSystem>();
        particles.Play();
        return particles;
    }
}
