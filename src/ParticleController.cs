/*
 * Keeps every particle system, legacy emitter and trail renderer under this object in step with
 * particleScale. It applies the ratio of the new scale to the previous one, so repeated edits
 * compound correctly. It also sets renderer sorting, can schedule self-destruction, and raises
 * start and completion events.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleController : MonoBehaviour
{
    public delegate void EventHandler();

    public event EventHandler OnCompleteEvent;
    public event EventHandler OnStartEvent;

    public float particleScale = 1f;
    private float prevScale = 1f;

    public bool alsoScaleGameobject;

    public float destroyTime = 0;
    public string sortingLayerName = string.Empty;
    public int sortingOrder = 0;
	
    void Start()
    {
        if (OnStartEvent != null)
            OnStartEvent();

        prevScale = this.particleScale;
        // A destroyTime of 0 means no destruction is scheduled.
        if (destroyTime != 0)
            GameObject.Destroy(this.gameObject, destroyTime);

        if (sortingLayerName != string.Empty)
        {
            // The sorting layer is changed only for a non-empty name, but the sorting order is
            // always applied.
            this.particleSystem.renderer.sortingLayerName = sortingLayerName;

        }

        this.particleSystem.renderer.sortingOrder = sortingOrder;

    }
	
    void OnEnable()
    {
        this.particleSystem.Play();
    }

    void OnDestroy()
    {
        // This also fires after the timed destruction scheduled in Start.
        if (OnCompleteEvent != null)
            OnCompleteEvent();
    }

    // Update is called once per frame
    void Update()
    {
        // Zero or negative scales are ignored and prevScale is not updated, which keeps the later
        // division from dividing by zero.
        if (particleScale != prevScale && particleScale > 0)
        {
            if (alsoScaleGameobject)
                transform.localScale = new Vector3(particleScale, particleScale, particleScale);

            // Going from 1 to 2 gives a factor of 2, and then going from 2 to 1 gives 0.5, which
            // restores the original sizes.
            float scaleFactor = particleScale / prevScale;
            ScaleShurikenSystems(scaleFactor);
            ScaleLegacySystems(scaleFactor);
            ScaleTrailRenderers(scaleFactor);
            prevScale = particleScale;
        }
    }

    void ScaleShurikenSystems(float scaleFactor)
    {
        foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
        {
            system.startSize *= scaleFactor;
            system.startSpeed *= scaleFactor;
        }
    }
	
    void ScaleLegacySystems(float scaleFactor)
    {
        foreach (ParticleEmitter emitter in GetComponentsInChildren<ParticleEmitter>())
        {
            emitter.minSize *= scaleFactor;
            emitter.maxSize *= scaleFactor;
        }
    }
	
    void ScaleTrailRenderers(float scaleFactor)
    {
        foreach (TrailRenderer renderer in GetComponentsInChildren<TrailRenderer>())
        {
            renderer.startWidth *= scaleFactor;
            renderer.endWidth *= scaleFactor;
        }
    }
}
