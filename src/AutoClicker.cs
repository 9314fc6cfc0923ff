/*
 * Auto-tap ability: while active it calls OnClick on the current main target planet every
 * clickRate seconds, and RecalculateStats derives its duration and energy cost from level.
 */
using UnityEngine;

public class AutoClicker : Ability {

    public float clickRate;

    public float nextClick;

    public float baseCost;

    public float bonusPerLevel;
    public float costPerlevel;

    public float nextSecond;

    public override void RecalculateStats()
    {
        // Example: bonusPerLevel 2 at level 3 gives 3 + 6 = 9 seconds; cost uses level - 1, so
        // baseCost 10 and costPerlevel 5 give 10 at level 1 and 20 at level 3.
        duration = 3+bonusPerLevel*level;
        energyActivation= baseCost + costPerlevel * (level-1);

        if (level > 0)
        {
            description = LocalizationText.GetText("AutoTap") + "<b>" + duration.ToString() + "</b> " + LocalizationText.GetText("sec") + " (+" + bonusPerLevel.ToString() + " /" + LocalizationText.GetText("lvl") + ")" + System.Environment.NewLine + LocalizationText.GetText("Energy") + ": " + energyActivation.ToString() + " (+" + costPerlevel.ToString() + "/" + LocalizationText.GetText("lvl") + ")";
        }
        else {
            description = LocalizationText.GetText("AutoTap")+"<b>3</b> "+ LocalizationText.GetText("sec") + System.Environment.NewLine+ LocalizationText.GetText("Energy") + ": " + energyActivation.ToString();
        }
    }

    private void Update()
    {

        // Availability is recomputed every frame: it needs level 1 or more, energy strictly above
        // the cost and no run in progress, so available stays false while active.
        if (level >= 1 && energyActivation < GameState.instance.currentEnergy && !GameState.instance.abilityState[abilityID].active)
        {
            GameState.instance.abilityState[abilityID].available = true;
        }
        else
        {
            GameState.instance.abilityState[abilityID].available = false;
        }

        if (GameState.instance.abilityState[abilityID].active && Time.time > nextClick && LocationController.instance.mainTarget != null && LocationController.instance.currentPlanetAmount > 0)
        {
            Planet planet = LocationController.instance.mainTarget.GetComponent<Planet>();
            planet.OnClick();
            nextClick = Time.time + clickRate;
        }

        // Active is cleared only 0.1 s after endTime.
        if (Time.time > GameState.instance.abilityState[abilityID].endTime + 0.1f && GameState.instance.abilityState[abilityID].active) {
            GameState.instance.abilityState[abilityID].active = false;
        }
    }
}
