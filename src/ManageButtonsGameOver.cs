using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class ManageButtonsGameOver : MonoBehaviour {
	public GameObject PanelContinue, PanelGameOver, PanelIncent;
	public GameObject buttonPause;
    private bool pressedAppButtonIncent;

    private MobusiMediationLayer mobusiMediationLayer;

	void Start() {
        pressedAppButtonIncent = false;
		PanelContinue.SetActive (false);
	}

    void OnApplicationFocus(bool focusStatus) {
        if (PanelIncent.activeSelf && pressedAppButtonIncent && !focusStatus) {
            pressedAppButtonIncent = false;
            GlobalGame.INITIAL_RAVERS = GlobalGame.max_ravers;
            Application.LoadLevel("Game");
        }
    }

    private void StoreOperation() {
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
                if (StoreInventory.GetItemBalance(SoomlaAssets.NO_ADS_LTVG.ItemId) < 1) {
                    StoreInventory.BuyItem(SoomlaAssets.NO_ADS_LTVG.ItemId);
                }
            }
        }
	}

	public void pressedButton(string name){
		switch (name) {
            case "Retry":
                ManagerAudio.instance.PlayEffect(5);
                GlobalGame.TIME = -1;
                Application.LoadLevel("SelectionPlayer");
                break;
            case "Continue":
                mobusiMediationLayer = GameObject.Find("Mediation").GetComponent<MobusiMediationLayer>();
                mobusiMediationLayer.DestroyBanners();
                mobusiMediationLayer.GetMediation(GlobalGame.ZONE_INCENT, MobusiMediationLayerConstants.MEDIATION_FAKE_VIDEO_INCENT);
                PanelIncent.transform.FindChild("Btn_Download").FindChild("Image").GetComponent<Image>().sprite = SDKIncentMobusi.spriteIcon;
                PanelIncent.transform.FindChild("Btn_Download").FindChild("Name").GetComponent<Text>().text = SDKIncentMobusi.nameOffer;
                ManagerAudio.instance.PlayEffect(5);
                PanelContinue.SetActive (true);
                break;
            case "NoAds":
                ManagerAudio.instance.PlayEffect(7);
                FlurryManager.SendFlurryEventUnity("Purchase_NoAds_Click");
                StoreOperation();
			break;
		case "CloseContinue":
                ManagerAudio.instance.PlayEffect(4);
                PanelContinue.SetActive (false);
			break;
            case "CloseUnlock":
                ManagerAudio.instance.PlayEffect(4);
                PanelGameOver.SetActive(false);
                break;
            case "CloseIncent":
                ManagerAudio.instance.PlayEffect(4);
                PanelContinue.SetActive(false);
                break;
            case "Video":
                ManagerAudio.instance.PlayEffect(6);
                PanelGameOver.SetActive(false);
                mobusiMediationLayer.Show();
                FlurryManager.SendFlurryEventUnity("Gameover_Continue_Video_Click");
                break;
            case "Download":
                ManagerAudio.instance.PlayEffect(6);
                PanelGameOver.SetActive(false);
#if !UNITY_WINRT
                pressedAppButtonIncent = true;
                FlurryManager.SendFlurryEventUnity("Gameover_Continue_App_Click");
                MobusiIncentSDKV2.OpenIncent();
#endif
                break;
            case "Pause":
                ManagerAudio.instance.PlayEffect(6);
                switch ((int)Time.timeScale)
                {
                    case 0:
                        buttonPause.GetComponent<Image>().sprite = Resources.Load<Sprite>("Game/Sprites/btn_pause_stop");
                        Time.timeScale = 1.0f;
                        break;
                    case 1:
                        buttonPause.GetComponent<Image>().sprite = Resources.Load<Sprite>("Game/Sprites/btn_pause_play");
                        Time.timeScale = 0.0f;
                        break;
                }
                break;
        }
	}
}
