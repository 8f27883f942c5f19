namespace LanreRix
{
    /// <summary>
    /// A note about a client, held by ListViewItemClientNotes.
    /// </summary>
    public class ClientNoteStrk
    {
    }
}
