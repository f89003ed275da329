/*
 * Shakes a camera by moving it each frame to a random offset that shrinks, then puts it back.
 * Shake uses the game camera when it exists and is enabled, and the main camera otherwise.
 * _restore serves both ends: it stops the running coroutine and returns the shaken transform to
 * its saved local position.
 */
using System.Collections;
using Menu.model;
using UnityEngine;

public class ShakeScript : Singleton<ShakeScript>
{
    public enum ScreenshakeTypes
    {
        VeryStrong,
        Strong,
        Medium,
        Weak
    }

    private const float DefaultAmount = 0.2f;
    private const float DefaultDuration = 0.4f;
    private const float DefaultDecrease = 0.95f;

    private Coroutine _shake;
    private Transform _shaken;
    private Vector3 _origin;

    public void Shake(ScreenshakeTypes type)
    {
        switch (type)
        {
            // Presets are given as amount, duration and decrease. Example for Medium: offsets
            // start within 0.2 and shrink by 5% each frame, so after 10 frames the radius is about
            // 0.2 × 0.95^10 ≈ 0.12.
            case ScreenshakeTypes.VeryStrong:
                Shake(0.6f, 0.6f, 0.95f);
                break;
            case ScreenshakeTypes.Strong:
                Shake(0.4f, 0.5f, 0.95f);
                break;
            case ScreenshakeTypes.Medium:
                Shake(0.2f, 0.4f, 0.95f);
                break;
            case ScreenshakeTypes.Weak:
                Shake(0.1f, 0.3f, 0.97f);
                break;
        }
    }

    /// <summary>
    /// Shakes the game camera: amount is the start offset, reduced by decrease each frame, for duration seconds. A negative value takes the default.
    /// </summary>
    public void Shake(float amount, float duration, float decrease)
    {
        var cam = CalvotoCameras.GameCamera != null && CalvotoCameras.GameCamera.enabled ? CalvotoCameras.GameCamera : Camera.main;
        if (cam == null)
        {
            Debug.LogWarning("No camera to shake");
            return;
        }

        // Restoring first puts a camera that is still shaking back at its origin, so the origin
        // read below is never a shaken position.
        _restore();
        _shaken = cam.transform;
        _origin = _shaken.localPosition;
        _shake = StartCoroutine(_shakeRoutine(amount < 0 ? DefaultAmount : amount, duration < 0 ? DefaultDuration : duration, decrease < 0 ? DefaultDecrease : decrease));
    }

    private IEnumerator _shakeRoutine(float amount, float duration, float decrease)
    {
        for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
        {
            if (_shaken == null)
                yield break;
            _shaken.localPosition = _origin + Random.insideUnitSphere * amount;
            amount *= decrease;
            yield return null;
        }

        // Cleared before _restore so that _restore does not stop this coroutine, which is still
        // running.
        _shake = null;
        _restore();
    }

    private void _restore()
    {
        if (_shake != null)
            StopCoroutine(_shake);
        _shake = null;
        if (_shaken != null)
            _shaken.localPosition = _origin;
        _shaken = null;
    }
}
