/*
 * Forwards this object's 2D collision callbacks to an assigned listener, and drops them while none
 * is assigned.
 */
using UnityEngine;

public class OnCollisionEnterListener2D : MonoBehaviour
{
    public IOnCollisionEnter2D listener;

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (this.listener != null)
        {
            this.listener.OnCollisionEnter2D(coll);
        }
    }
}
