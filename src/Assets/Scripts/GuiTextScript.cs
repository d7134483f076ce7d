/*
 * Over LifeTime seconds a label drifts up 0.1 units (StartMoving) or grows its font by 20 (SizeUp)
 * while its alpha falls linearly to 0, and then the object destroys itself. A LifeTime of 0 or
 * less destroys it at once.
 */
using UnityEngine;
using System.Collections;

//On the trick/points label (ptsPrefab): lets a released label float away or grow, fade and destroy itself

[System.Serializable]
public class GuiTextScript : MonoBehaviour
{
    public float LifeTime = 1f;

    public virtual void StartMoving()
    {
        StartCoroutine(MoveAndFade(new Vector3(0, 0.1f, 0), 0));
    }

    public virtual void SizeUp()
    {
        StartCoroutine(MoveAndFade(Vector3.zero, 20));
    }

    public virtual IEnumerator MoveAndFade(Vector3 move, float grow)
    {
        GUIText label = GetComponent<GUIText>();
        // Kept as a float so growth of under one point per frame adds up instead of being cut off
        // by the int font size.
        float size = label.fontSize;
        float t = 0;
        while (t < LifeTime)
        {
            t += Time.deltaTime;
            transform.position = transform.position + move * (Time.deltaTime / LifeTime);
            size += grow * (Time.deltaTime / LifeTime);
            label.fontSize = (int)size;
            Color col = label.color;
            col.a = 1 - (t / LifeTime);
            label.color = col;
            yield return null;
        }
        Destroy(gameObject);
    }
}
