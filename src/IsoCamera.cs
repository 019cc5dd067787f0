using UnityEngine;

/// <summary>
/// The game's camera. A shake jolts it by up to the intensity each frame for the duration, then
/// it settles back where it was.
/// </summary>
public class IsoCamera : MonoBehaviour
{
    public ParticleSystem RainParticle;

    private float _intensity;
    private float _timeLeft;
    private Vector3 _offset;

    public void Shake(float intensity, float duration)
    {
        _intensity = _timeLeft > 0f ? Mathf.Max(_intensity, intensity) : intensity;
        _timeLeft = Mathf.Max(_timeLeft, duration);
    }

    public void Update()
    {
        transform.localPosition -= _offset;
        _offset = Vector3.zero;
        if (_timeLeft > 0f)
        {
            _timeLeft -= Time.deltaTime;
            _offset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * _intensity;
        }
        transform.localPosition += _offset;
    }
}
