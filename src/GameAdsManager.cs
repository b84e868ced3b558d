/*
 * Static callbacks for ad results. A refresh reward regenerates the ZhaoPin list, a hidden ad only
 * refreshes the panel, and a month-end reward adds money and ShengWang from gameAds_monthEnd. Each
 * callback finds its target panel by object name, so those objects must exist in the scene.
 */
using UnityEngine;

public class GameAdsManager : MonoBehaviour {


    public static void GetReward_refresh() {
        GameDataManager.GenerateZhaoPinList();

        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().RefreshUI(2, 0);
    }

    public static void HideReward_refresh() {
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().RefreshUI(2, 0);
    }

    public static void Gameover() {
        Application.Quit();
    }

    public static void GetReward_monthEnd() {
        // Index 0 of gameAds_monthEnd is the money bonus and index 1 the ShengWang bonus.
        GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + GameTextManager.gameAds_monthEnd[0]);
        GameDataManager.SetShengWang(GameDataManager.GetShengWang() + GameTextManager.gameAds_monthEnd[1]);

        GameObject.Find("NextYear_Action_ZongJie(Clone)").transform.Find("NextYear_Action_ZongJie_Panel").GetComponent<NextYear_Action_ZongJie_Panel>().ShowAdsResultUI();
    }
}
