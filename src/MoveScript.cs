/*
 * Moves its object from where it stands to a target over a set time, one frame at a time. MoveTo
 * records start, target, curve and duration; Update then advances the clock each frame and places
 * the object on the chosen curve, until the time is up and _arrive snaps it exactly onto the
 * target and stops the movement.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour
{
    public enum TypeMovement
    {
        StraigthHor,
        StraigthVert,
        ExplosionG2Major,
        ExplosionG2Minor
    }

    private Vector3 _start;
    private Vector3 _target;
    private TypeMovement _type;
    private float _duration;
    private float _elapsed;
    private bool _moving;

    /// <summary>
    /// Moves the object to target in duration seconds: Hor leaves horizontally, Vert vertically, explosions burst out and slow down.
    /// </summary>
    public void MoveTo(Vector3 target, TypeMovement type, float duration)
    {
        _start = transform.position;
        _target = target;
        _type = type;
        _duration = duration;
        _elapsed = 0f;
        _moving = true;
        // A zero or negative duration snaps at once, and because _moving is then false, Update
        // never divides by it.
        if (duration <= 0)
            _arrive();
    }

    void Update()
    {
        if (!_moving)
            return;

        _elapsed += Time.deltaTime;
        if (_elapsed >= _duration)
        {
            _arrive();
            return;
        }

        var t = _elapsed / _duration;
        float tx = t, ty = t;
        // Each type shapes only x and y progress, while z always follows t linearly. Example at t
        // = 0.5: StraigthHor gives tx 0.5 and ty 0.25, ExplosionG2Major gives 1 - 0.125 = 0.875 on
        // both, and ExplosionG2Minor gives 1 - 0.25 = 0.75.
        switch (_type)
        {
            case TypeMovement.StraigthHor:
                ty = t * t;
                break;
            case TypeMovement.StraigthVert:
                tx = t * t;
                break;
            case TypeMovement.ExplosionG2Major:
                tx = ty = 1f - (1f - t) * (1f - t) * (1f - t);
                break;
            case TypeMovement.ExplosionG2Minor:
                tx = ty = 1f - (1f - t) * (1f - t);
                break;
        }
        transform.position = new Vector3(Mathf.Lerp(_start.x, _target.x, tx), Mathf.Lerp(_start.y, _target.y, ty), Mathf.Lerp(_start.z, _target.z, t));
    }

    private void _arrive()
    {
        transform.position = _target;
        _moving = false;
    }
}
