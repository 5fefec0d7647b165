using UnityEngine;

/// <summary>
/// The player's hit points, shown on the HUD; at zero the level fails once.
/// </summary>
public class FPSPlayer : MonoBehaviour {

	public float hitPoints = 100f;
	public float maximumHitPoints = 100f;

	public void ApplyDamage(float damage, Transform attacker, bool isMeleeAttack){
		if(hitPoints <= 0){
			return;
		}
		hitPoints = Mathf.Clamp(hitPoints - damage, 0, maximumHitPoints);
		GuiManager.instance.healthText.text = "" + hitPoints;
		GuiManager.instance.playerHealthIndicator.fillAmount = hitPoints / maximumHitPoints;
		if(hitPoints <= 0){
			GuiManager.instance.OnFailedDelayed();
		}
	}
}
