/*
 * Spins the object about its local up axis at speed degrees per second, from startRotY.
 */
using UnityEngine;

public class rotateItemGarage : MonoBehaviour
{
    public int startRotY;
    public float speed = 2;
    private Transform _transform;
    bool can;
    void Start()
    {
        _transform = transform;
    }

    void OnEnable()
    {
        // Uses transform because OnEnable runs before Start sets _transform.
        transform.localEulerAngles = new Vector3(0, startRotY, 0);
    }

    void Update()
    {
        _transform.Rotate(Vector3.up * Time.deltaTime * speed);
    }
}
