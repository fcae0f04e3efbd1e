using UnityEngine;

public class TxtMeshProWithSuperLink : MonoBehaviour
{
    public MonoBehaviour script;
}
