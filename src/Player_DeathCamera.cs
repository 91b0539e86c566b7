/*
 * Separate camera that takes over from the main camera's pose and keeps looking at target every
 * frame. EnableCamera copies the main camera's position and rotation and turns on the camera and
 * its listener. DisableCamera turns both off, as the revive flow does.
 */
using UnityEngine;

public class Player_DeathCamera : MonoBehaviour {

    public Transform target;

    private Camera _cam;
    private Transform _transform;
    private AudioListener _audioListener;

    void Awake()
    {
        _transform = transform;
        // camera is the legacy Component shortcut for the Camera on this object.
        _cam = camera;
        _audioListener = GetComponent<AudioListener>();
    }

    public void EnableCamera(Transform mainCamTransform)
    {
        _transform.position = mainCamTransform.position;
        _transform.rotation = mainCamTransform.rotation;
        _cam.enabled = true;
        _audioListener.enabled = true;
    }

    public void DisableCamera()
    {
        _cam.enabled = false;
        _audioListener.enabled = false;
    }

    void Update()
    {
        // Update keeps turning toward target even while the camera is disabled.
        _transform.LookAt(target);
    }
}
