/// <summary>
/// Identifiers for tappable buttons, covering menus, dialogue answers, ship choice, power-ups and
/// purchases; SpriteManager assigns noButton and yesButton.
/// </summary>
public enum ButtonTypes
{
	settingsButton,
	rateButton,
	moreGamesButton,
	shopButton,
	playButton,
	backButton,
	yesButton,
	noButton,
	shareButton,
	pauseButton,
	homeButton,
	defaultShipButton,
	beetleShipButton,
	scorpionShipButton,
	SpereShipButton,
	triangleShipButton,
	shieldButton,
	specialPowerMissileBallButton,
	specialPowerMissileShieldButton,
	resumeButton,
	specialPowerButton,
	buyCrystal,
	buyGem
}
