/*
 * Relays trigger entries, together with this GameObject, to an assigned listener so that it can
 * tell which sensor fired.
 */
using UnityEngine;

public class OnTriggerEnterListener2D : MonoBehaviour
{
    public IOnTriggerEnter2D listener;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (this.listener != null)
        {
            this.listener.MyOnTriggerEnter2D(other, base.gameObject);
        }
    }
}
