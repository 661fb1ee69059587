/*
 * Takes a trigger entry with both the entering collider and the trigger's own object.
 */
using UnityEngine;

public interface IOnTriggerEnter2D
{
    void MyOnTriggerEnter2D(Collider2D other, GameObject trigger);
}
