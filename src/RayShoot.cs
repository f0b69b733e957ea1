/*
 * Casts rays from the main camera along its forward direction and returns the hit object, point or
 * raw hit. Two static fields cache a target transform and point. The GetHit overloads that take a
 * bool write them on a hit, and the static getters cast once when the cached point is zero.
 */
using UnityEngine;

public class RayShoot : MonoBehaviour
{
    /// <summary>
    /// Static, so every RayShoot shares this cache; it stays null until a stored hit or
    /// SetStaticTarget sets it.
    /// </summary>
    private static Transform _targetTransform = null;

    private static Vector3 _targetPoint = Vector3.zero;

    public static RayShoot instance;

    private void Awake()
    {
        if (instance)
        {
            Destroy(this);
            return;
        }
        instance = this;
    }

    public Transform GetStaticTarget()
    {
        // A zero point counts as nothing cached, so a stored hit exactly at the world origin
        // causes a fresh 1000-unit cast on each call.
        if (_targetPoint == Vector3.zero)
            GetHit(true);

        return _targetTransform;
    }

    public Vector3 GetStaticPoint()
    {
        if (_targetPoint == Vector3.zero)
            GetHit(true);

        return _targetPoint;
    }

    public void SetStaticTarget(Transform _transform)
    {
        _targetTransform = _transform;
    }

    public void SetStaticPoint(Vector3 _point)
    {
        _targetPoint = _point;
    }

    public GameObject GetGameobject()
    {
        RaycastHit _hit = new RaycastHit();
        // Casts up to 1000 units and returns null when nothing is hit.
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, 1000))
        {
            return _hit.collider.gameObject;
        }
        return null;
    }

    public GameObject GetGameobject(float _distance)
    {
        RaycastHit _hit = new RaycastHit();
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, _distance))
        {
            return _hit.collider.gameObject;
        }
        return null;
    }

    public Vector3 GetHitPoint()
    {
        RaycastHit _hit = new RaycastHit();
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, 1000))
        {
            return _hit.point;
        }
        // A miss yields Vector3.zero, the same value the static getters treat as an empty cache.
        return Vector3.zero;
    }

    public Vector3 GetHitPoint(float _distance)
    {
        RaycastHit _hit = new RaycastHit();
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, _distance))
        {
            return _hit.point;
        }
        return Vector3.zero;
    }

    public RaycastHit GetHit()
    {
        RaycastHit _hit = new RaycastHit();
        // The cast result is not checked; on a miss the returned hit keeps default values, so its
        // collider is null.
        Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, 1000);
        return _hit;
    }

    public RaycastHit GetHit(bool StoreTransform)
    {
        RaycastHit _hit = new RaycastHit();
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, 1000))
        {
            // Only a hit updates the cache; a miss leaves the previous target and point in place.
            _targetTransform = _hit.collider.gameObject.transform;
            _targetPoint = _hit.point;
        }

        return _hit;
    }

    public RaycastHit GetHit(float _distance, bool StoreTransform)
    {
        RaycastHit _hit = new RaycastHit();
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, _distance))
        {
            _targetTransform = _hit.collider.gameObject.transform;
            _targetPoint = _hit.point;
        }

        return _hit;
    }

    public RaycastHit GetHit(float _distance)
    {
        RaycastHit _hit = new RaycastHit();
        Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out _hit, _distance);
        return _hit;
    }
}
