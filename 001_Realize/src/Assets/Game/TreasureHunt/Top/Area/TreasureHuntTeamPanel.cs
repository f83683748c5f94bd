using Assets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.TreasureHunt.Top.Area
{
    /// <summary>
    /// A team's panel on the area screen: its members and state, and its buttons.
    /// </summary>
    public class TreasureHuntTeamPanel : MonoBehaviour
    {
        public Text memberText;
        public Text stateText;
        public UIButton formationButton;
        public UIButton achieveButton;
        public UIButton returnButton;
        public UIButton logButton;
    }
}
