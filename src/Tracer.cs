/*
 * Collects components of one type from a Transform hierarchy into a caller-supplied list, then
 * switches a whole list on or off in one call. Each Trace method walks the subtree depth-first,
 * including inactive children, because iterating a Transform yields all of its children. Each
 * Trace method appends and never clears, so tracing twice into the same list adds every component
 * twice. Only the first component of the type on each object is taken, because GetComponent
 * returns a single one. Activate methods map their bool to enabled for most types, to isKinematic
 * being false for rigidbodies, and to Play or Stop for particle systems.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class Tracer
{
    /// <summary>
    /// Every object in the subtree is checked exactly once: the root here, a leaf child by the
    /// check below, and an inner child as the root of the recursive call. For Root with children
    /// Leaf and Branch (child Tip), the order is Root, Leaf, Branch, Tip.
    /// </summary>
    public static void TraceSpritePart(List<SpriteRenderer> target, Transform Parent)
    {
        if (Parent.GetComponent<SpriteRenderer>())
        {
            target.Add(Parent.GetComponent<SpriteRenderer>());
        }


        // A leaf without the component adds nothing, and an inner child is never checked in this
        // loop, so it is not added twice.
        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<SpriteRenderer>())
            {
                target.Add(k.GetComponent<SpriteRenderer>());
            }
            if (k.transform.childCount > 0)
            {
                TraceSpritePart(target, k);
            }
        }
    }
    /// <summary>
    /// Same walk as TraceSpritePart, collecting UI Image components.
    /// </summary>
    public static void TraceImagePart(List<Image> target, Transform Parent)
    {
        if (Parent.GetComponent<Image>())
        {
            target.Add(Parent.GetComponent<Image>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<Image>())
            {
                target.Add(k.GetComponent<Image>());
            }
            if (k.transform.childCount > 0)
            {
                TraceImagePart(target, k);
            }
        }
    }

    /// <summary>
    /// Same walk, collecting world-space TextMeshPro components.
    /// </summary>
    public static void TraceTextMeshPro(List<TextMeshPro> target, Transform Parent)
    {
        if (Parent.GetComponent<TextMeshPro>())
        {
            target.Add(Parent.GetComponent<TextMeshPro>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<TextMeshPro>())
            {
                target.Add(k.GetComponent<TextMeshPro>());
            }
            if (k.transform.childCount > 0)
            {
                TraceTextMeshPro(target, k);
            }
        }
    }


    /// <summary>
    /// Same walk, collecting TextMeshProUGUI components for canvas text.
    /// </summary>
    public static void TraceTextMeshProUGUI(List<TextMeshProUGUI> target, Transform Parent)
    {
        if (Parent.GetComponent<TextMeshProUGUI>())
        {
            target.Add(Parent.GetComponent<TextMeshProUGUI>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<TextMeshProUGUI>())
            {
                target.Add(k.GetComponent<TextMeshProUGUI>());
            }
            if (k.transform.childCount > 0)
            {
                TraceTextMeshProUGUI(target, k);
            }
        }
    }


    /// <summary>
    /// Same walk, collecting Rigidbody2D components.
    /// </summary>
    public static void TraceRBPart(List<Rigidbody2D> target, Transform Parent)
    {
        if (Parent.GetComponent<Rigidbody2D>())
        {
            target.Add(Parent.GetComponent<Rigidbody2D>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<Rigidbody2D>())
            {
                target.Add(k.GetComponent<Rigidbody2D>());
            }
            if (k.transform.childCount > 0)
            {
                TraceRBPart(target, k);
            }
        }
    }

    /// <summary>
    /// Same walk, collecting the first Collider2D on each object.
    /// </summary>
    public static void TraceColPart(List<Collider2D> target, Transform Parent)
    {
        if (Parent.GetComponent<Collider2D>())
        {
            target.Add(Parent.GetComponent<Collider2D>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<Collider2D>())
            {
                target.Add(k.GetComponent<Collider2D>());
            }
            if (k.transform.childCount > 0)
            {
                TraceColPart(target, k);
            }
        }
    }

    /// <summary>
    /// Same walk, collecting HingeJoint2D components.
    /// </summary>
    public static void TraceJointPart(List<HingeJoint2D> target, Transform Parent)
    {
        if (Parent.GetComponent<HingeJoint2D>())
        {
            target.Add(Parent.GetComponent<HingeJoint2D>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<HingeJoint2D>())
            {
                target.Add(k.GetComponent<HingeJoint2D>());
            }
            if (k.transform.childCount > 0)
            {
                TraceJointPart(target, k);
            }
        }
    }

    /// <summary>
    /// Same walk, collecting ParticleSystem components.
    /// </summary>
    public static void TraceParticlePart(List<ParticleSystem> target, Transform Parent)
    {
        if (Parent.GetComponent<ParticleSystem>())
        {
            target.Add(Parent.GetComponent<ParticleSystem>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<ParticleSystem>())
            {
                target.Add(k.GetComponent<ParticleSystem>());
            }
            if (k.transform.childCount > 0)
            {
                TraceParticlePart(target, k);
            }
        }
    }

       /// <summary>
       /// Same walk, collecting TrailRenderer components.
       /// </summary>
       public static void TraceTrailPart(List<TrailRenderer> target, Transform Parent)
    {
        if (Parent.GetComponent<TrailRenderer>())
        {
            target.Add(Parent.GetComponent<TrailRenderer>());
        }


        foreach (Transform k in Parent)
        {
            if (k.transform.childCount == 0 && k.GetComponent<TrailRenderer>())
            {
                target.Add(k.GetComponent<TrailRenderer>());
            }
            if (k.transform.childCount > 0)
            {
                TraceTrailPart(target, k);
            }
        }
    }
    /// <summary>
    /// Sets enabled on each Image to the given value; an empty list does nothing.
    /// </summary>
    public static void ActivateImage(List<Image> allgraphic,bool modifier)
    {
        foreach (var k in allgraphic)
        {
            k.enabled = modifier;
        }
    }

    public static void ActivateTextMeshPro(List<TextMeshPro> allgraphic, bool modifier)
    {
        foreach (var k in allgraphic)
        {
            k.enabled = modifier;
        }
    }
    public static void ActivateTextMeshProUGUI(List<TextMeshProUGUI> allgraphic, bool modifier)
    {
        foreach (var k in allgraphic)
        {
            k.enabled = modifier;
        }
    }

    /// <summary>
    /// Activating a body means making it non-kinematic so physics moves it; deactivating sets
    /// isKinematic so it is no longer moved by physics.
    /// </summary>
    public static void ActivateRigid(List<Rigidbody2D> allRB, bool modifier)
    {
        foreach (var k in allRB)
        {
            if (modifier)
            {
                k.isKinematic = false;
            }
            else
            {
                k.isKinematic = true;
            }
        }
    }

    /// <summary>
    /// Turning colliders off stops both collisions and trigger events for them.
    /// </summary>
    public static void ActivateCol(List<Collider2D> allCol, bool modifier)
    {
        foreach (var k in allCol)
        {
            k.enabled = modifier;
        }
    }

    /// <summary>
    /// A disabled joint no longer holds its two bodies together.
    /// </summary>
    public static void ActivateJoint(List<HingeJoint2D> allJoint, bool modifier)
    {
        foreach (var k in allJoint)
        {
            k.enabled = modifier;
        }
    }

    public static void ActivateGraphic(List<SpriteRenderer> allgraphic, bool modifier)
    {
        foreach (var k in allgraphic)
        {
            k.enabled = modifier;
        }
    }

        public static void ActivateTrail(List<TrailRenderer> allgraphic, bool modifier)
    {
        foreach (var k in allgraphic)
        {
            k.enabled = modifier;
        }
    }
    /// <summary>
    /// Particle systems are driven by Play and Stop rather than enabled. Stop leaves live particles
    /// to finish unless told otherwise.
    /// </summary>
    public static void ActivateParticle(List<ParticleSystem> allParticle, bool modifier)
    {
        foreach (var k in allParticle)
        {
            if (modifier)
            {
                k.Play();
            }
            else
            {
                k.Stop();
            }
        }
    }

}
