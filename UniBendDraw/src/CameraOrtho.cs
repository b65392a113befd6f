/*
 * Pans and zooms an orthographic camera with the mouse, polling input every frame. Wheel zoom and
 * middle-button drag both raycast before and after the change and shift the camera by the gap
 * between the two hits, so the world point under the cursor stays put. Neither does anything
 * unless the ray hits a collider.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]

public class CameraOrtho : MonoBehaviour
{
    Camera _camera;

    float cameraSize = 0.5f;

    /// <summary>
    /// True if the middle button was held on the previous frame. MouseUpdate passes it in before
    /// setting it, so on the first held frame the drag only records the start position.
    /// </summary>
    bool MiddleBtnCont;

    void Awake()
    {
        _camera = GetComponent<Camera>();
    }

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        MouseUpdate();
    }

    private void MouseUpdate()
    {
        var wheel = Input.GetAxis("Mouse ScrollWheel");
        if (wheel != 0)
        {
            MouseWheelZoom(wheel);
        }

        if (Input.GetMouseButton(2))
        {
            MouseDragMoveCamera(Input.mousePosition, MiddleBtnCont);

            if (!MiddleBtnCont)
            {
                MiddleBtnCont = true;
            }
        }
        else
        {
            if (MiddleBtnCont)
            {
                MiddleBtnCont = false;
            }
        }

    }

    /// <summary>
    /// This is negative, so a positive wheel delta shrinks the size and zooms in. A delta of 0.1
    /// scales the size by 1 − 0.14, so 0.5 becomes 0.43; a delta of −0.1 turns 0.5 into 0.57.
    /// </summary>
    private const double wheelZoomFactor = -1.4;

    private void MouseWheelZoom(float delta)
    {
        var mousePos = Input.mousePosition;
        RaycastHit preHit;
        if (Physics.Raycast(_camera.ScreenPointToRay(mousePos), out preHit))
        {
            cameraSize = (float)(cameraSize * (1 + delta * wheelZoomFactor));
            _camera.orthographicSize = cameraSize;
            RaycastHit aftHit;
            // If this second ray misses, the new size still stands but the camera is not shifted.
            if (Physics.Raycast(_camera.ScreenPointToRay(mousePos), out aftHit))
            {
                var vec = preHit.point - aftHit.point;
                _camera.transform.position += vec;
            }
        }
    }
    private Vector3 preMousePos;

    private void MouseDragMoveCamera(Vector3 mousePos, bool isContinuous)
    {
        if (!isContinuous)
        {
            preMousePos = mousePos;
            return;
        }
        var delta = mousePos - preMousePos;
        if (delta.magnitude < 0.00001f)
        {
            return;
        }
        RaycastHit preHit;
        RaycastHit aftHit;
        if (Physics.Raycast(_camera.ScreenPointToRay(preMousePos), out preHit))
        {
            if (Physics.Raycast(_camera.ScreenPointToRay(mousePos), out aftHit))
            {
                // After this move, the point first hit under preMousePos lies under the current
                // cursor, giving a grab-and-drag pan.
                var vec = preHit.point - aftHit.point;
                _camera.transform.position += vec;
            }
        }
        preMousePos = mousePos;
    }
    public void CameraRotate(Vector2 angle)
    {

    }
}
