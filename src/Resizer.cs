/*
 * Calls setScale once from Start, and setScale has an empty body.
 */
using UnityEngine;

public class Resizer : MonoBehaviour 
{
    private void Start()
    {
        setScale();
    }

    private void setScale()
    {
    }
}
