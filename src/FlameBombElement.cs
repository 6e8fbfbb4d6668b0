using UnityEngine;

/// <summary>
/// One flame or shield icon. LoseFlame and LoseShield move desiredX so the row closes up, and the
/// icon slides toward it frame by frame. Reset puts it back where it started for the next run.
/// </summary>
public class FlameBombElement : MonoBehaviour
{
    public float desiredX;
    float startX;

    void Awake()
    {
        startX = transform.localPosition.x;
        desiredX = startX;
    }

    void Update()
    {
        Vector3 position = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Lerp(position.x, desiredX, 10f * Time.deltaTime), position.y, position.z);
    }

    public void Reset()
    {
        desiredX = startX;
        transform.localPosition = new Vector3(startX, transform.localPosition.y, transform.localPosition.z);
        GetComponent<Animator>().SetInteger("State", 0);
    }
}
