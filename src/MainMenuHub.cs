/// <summary>
/// Hub panel of the main menu, with all behaviour inherited from MainMenuPanel.
/// </summary>
public class MainMenuHub : MainMenuPanel
{
}
