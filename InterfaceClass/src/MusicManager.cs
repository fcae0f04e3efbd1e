using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public GameObject purchaseContainer;

    public void ReopenPurchaseContainer()
    {
        GameObject container = Instantiate(purchaseContainer);
        container.SetActive(true);
        container.GetComponent<PurchaseContainerCtrl>().ShowPurchaseDialog();
    }
}
