/*
 * Forwards a trap's fire and reset to one sibling component chosen by the type field. Action calls
 * that component's trigger method, and Restore calls its Restore. A one-shot trap also hides its
 * sprite and turns off its own collider when fired. Restore turns them back on before resetting
 * the component. The selected component must sit on the same GameObject as this script.
 */
using UnityEngine;

public class GeneralTrap : MonoBehaviour
{
    /// <summary>
    /// Chooses the sibling component that Action and Restore reach through GetComponent; if that
    /// component is absent, the lookup returns null and the call throws.
    /// </summary>
    public trapType type;
    /// <summary>
    /// When true, the trap disables itself after firing and stays off until Restore.
    /// </summary>
    public bool isOnce;

    public void Action()
    {
        if (type == trapType.moveX)
        {
        }
        if (type == trapType.moveY)
        {
        }
        if (type == trapType.spike)
        {
            GetComponent<SpikeTriggerUp>().MoveObjectUpSurprise();
        }
        if (type == trapType.laser)
        {

        }
        if (type == trapType.triggerObject)
        {
            GetComponent<TriggerObject>().TriggerTheObject();
        }
        if (type == trapType.dissapear)
        {
        }
        if (type == trapType.appear)
        {
        }
        if (type == trapType.triggerObjects)
        {
            GetComponent<TriggerObjects>().TriggerTheObject();
        }
        if(type == trapType.animate)
        {
            GetComponent<TriggeringAnimation>().Action();
        }
        // The SpriteRenderer is optional and is checked first, but a Collider2D must exist because
        // it is disabled without a check.
        if(isOnce)
        {
            
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().enabled = false;
            }
            GetComponent<Collider2D>().enabled = false;
        }
    }

    public void Restore()
    {
        // Renderer and collider come back before the type-specific reset, so the trap can fire
        // again as soon as Restore finishes.
        if (isOnce)
        {
                   if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().enabled = true;
            }
            GetComponent<Collider2D>().enabled = true;
        }


        if (type == trapType.moveX)
        {
        }
        if (type == trapType.moveY)
        {
        }
        if (type == trapType.spike)
        {
            GetComponent<SpikeTriggerUp>().Restore();
        }
        if (type == trapType.laser)
        {

        }
        if (type == trapType.triggerObject)
        {
            GetComponent<TriggerObject>().Restore();
        }
        if (type == trapType.dissapear)
        {
            GetComponent<Dissapear>().Restore();
        }
        if (type == trapType.appear)
        {
            GetComponent<Appear>().Restore();
        }
        // For moveX, Restore reaches MoveToTarget, which must be present on the same object.
        if (type == trapType.moveX)
        {
            GetComponent<MoveToTarget>().Restore();
        }
        if (type == trapType.triggerObjects)
        {
            GetComponent<TriggerObjects>().Restore();
        }
        if(type == trapType.animate)
        {
            GetComponent<TriggeringAnimation>().Restore();
        }

    }
}
