/*
 * Holds a pirate's scene references and controls the slam cylinder effect. Awake hides the
 * projector, sword, spin and slam objects and stores the slam tint colour. SlamOn, SlamAlpha and
 * SlamOff then show, fade and hide the cylinder, and OnDestroy destroys the material instances
 * these renderers used.
 */
using UnityEngine;

public class PirateSettings : MonoBehaviour
{
    public Projector Projector;
    public float SlamFadeTime = 0.5f;
    public float MeshRatio = 1f;
    public Material[] MaterialsByZone;
    public SkinnedMeshRenderer SkinnedMeshRenderer;
    public GameObject PirateHatMetal;
    public MeshRenderer PirateHatMesh;
    public GameObject PirateSword;
    public GameObject PirateSwordInLocator;
    public GameObject PirateSwordOutLocator;
    public GameObject PirateSpin;
    public MeshRenderer PirateSpinRenderer;
    public GameObject PirateBulletLocator;
    public ParticleSystem PirateMuzzleFlash;
    public HitMeta HitMetaForSlam;
    public HitMeta HitMetaForSit;
    public GameObject SlamCylinder;
    public MeshRenderer SlamMesh;
    public float GunDanagerZone = 6f;

    private Color _slamColor;


    /// <summary>
    /// Static and shared by every instance; each Awake writes the same shader property ID again.
    /// </summary>
    public static int _idTintColor;

    public void Awake()
    {
        _idTintColor = Shader.PropertyToID("_TintColor");

        Projector.gameObject.SetActive(false);

        PirateSword.gameObject.SetActive(false);
        PirateSpin.gameObject.SetActive(false);

        // The slam effect is optional: each slam method does nothing when SlamCylinder is
        // unassigned.
        if (SlamCylinder != null)
        {
            SlamCylinder.gameObject.SetActive(false);
            // Only the RGB of this stored colour is kept; the slam methods change its alpha before
            // writing it back.
            _slamColor = SlamMesh.material.GetColor(_idTintColor);
        }
    }

    /// <summary>
    /// Reading Renderer.material gives that renderer its own material instance, and these instances
    /// are destroyed together with the pirate.
    /// </summary>
    public void OnDestroy()
    {
        if(PirateSpinRenderer.material != null)
        { 
            Destroy(PirateSpinRenderer.material);
        }

        if(SkinnedMeshRenderer.material != null)
        {
            Destroy(SkinnedMeshRenderer.material);
        }

        if(SlamCylinder != null)
        {
            Destroy(SlamMesh.material);
        }
    }

    internal void SlamOn(Vector3 pos, float r)
    {
        if(SlamCylinder != null)
        { 
            // Uniform scale is r times MeshRatio, so r = 3 with a MeshRatio of 1 gives scale 3.
            SlamCylinder.transform.localScale = r * MeshRatio * Vector3.one;
            SlamCylinder.gameObject.SetActive(true);
            SlamCylinder.transform.position = pos;
            // Each slam starts fully opaque, whatever alpha an earlier fade left.
            _slamColor.a = 1f;
            SlamMesh.material.SetColor(_idTintColor, _slamColor);
        }
    }

    internal void SlamOff()
    {
        if(SlamCylinder != null)
        {
            SlamCylinder.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Changes only the alpha of the stored tint, for fading the slam cylinder in or out.
    /// </summary>
    public void SlamAlpha(float a)
    {
        if(SlamCylinder != null)
        { 
            _slamColor.a = a;
            SlamMesh.material.SetColor(_idTintColor, _slamColor);
        }
    }
}
