/*
 * Declares an empty MonoBehaviour component that adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseManager : MonoBehaviour
{
}
