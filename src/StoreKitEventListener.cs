/*
 * Declares an empty MonoBehaviour; attached to an object, it adds no behaviour.
 */
using UnityEngine;


public class StoreKitEventListener : MonoBehaviour
{
}
