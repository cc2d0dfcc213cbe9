/*
 * Identifiers for home screen buttons, backgrounds and other displayed elements.
 */
using UnityEngine;

public enum HomeScreenElements {
	playButton,
	rateButton,
	moreGamesButton,
	shopeButton,
	settingsButton,
	shareButton,
	homeAlien,
	homeShip,
	homeMainBg,
	shadedBg,
	dotedBg,
	GameName,
	homeRock,
}
