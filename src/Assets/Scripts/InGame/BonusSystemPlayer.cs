/*
 * Handles the player's trigger contacts with pickups and applies their effects. Every trigger
 * entry is checked against both bonus tags. A "Bonus" pickup refuels through the menu controller
 * and adds points. A "LiveStar" pickup adds a life and refreshes the lives label. The menu object
 * is looked up by name in Awake, before any contact can occur.
 */
using UnityEngine;

public class BonusSystemPlayer : MonoBehaviour
{

    private GameObject MainMenu;
    private PlayerController PlayerController;
    private int StarsBonusCount;

    void SetStarsBonusCount(int count)
    {
        StarsBonusCount = count;
    }

    public int GetStarsBonusCount()
    {
        return StarsBonusCount;
    }

    void Awake()
    {
        // Looked up by its exact scene name, so renaming the object breaks both bonus handlers.
        MainMenu = GameObject.Find("Main menu");
        PlayerController = gameObject.GetComponent<PlayerController>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        BonusCollision(other);
    }

    private void BonusCollision(Collider2D other)
    {
        // The two checks use different tags, so at most one of them acts on a given collider.
        FuelBonus(other);
        LiveBonus(other);
    }

    private void FuelBonus(Collider2D other)
    {
        if (other.gameObject.tag == "Bonus")
        {
            // Tells the pickup it was collected before the rewards are applied.
            other.GetComponent<BonusBehaviour>().getBonus();

            // The fuel refill method is called twice, so one pickup counts as two refills.
            for (int i = 0; i < 2; i++)
                MainMenu.GetComponent<GameScreenMenuController>().fuelBonnus();

            PlayerController.BonusSound.Play();
            // A fuel pickup is worth 5 extra points; a life pickup gives none.
            PlayerController.AddAdditionalPoints(5);
        }
    }

    private void LiveBonus(Collider2D other)
    {
        if (other.gameObject.tag == "LiveStar")
        {
            other.GetComponent<BonusBehaviour>().getBonus();

            // Adds exactly one life to the current count.
            PlayerController.SetPlayerLivesCount(PlayerController.GetPlayerLivesCount() + 1);

            // Reads the count again after the increment so the label shows the new value.
            MainMenu.GetComponent<GameScreenMenuController>().setLiveCount(PlayerController.GetPlayerLivesCount().ToString());

            PlayerController.BonusSound.Play();
        }
    }

}
