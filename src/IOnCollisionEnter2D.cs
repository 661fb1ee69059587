/*
 * Implemented by objects that take collisions handed on to them, such as Listener in the example.
 */
using UnityEngine;

public interface IOnCollisionEnter2D
{
    void OnCollisionEnter2D(Collision2D coll);
}
