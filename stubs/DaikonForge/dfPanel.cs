// Stand-in for Daikon Forge's dfPanel: a container control, state only.
public class dfPanel : dfControl
{
}
