namespace TorvoTo.JallaFen.LogConverter.Models.DataSource
{
    /// <summary>
    /// Counts messages of one kind; its string is the count.
    /// </summary>
    public class MessagesCounter
    {
        private int count;

        public bool HasAddedMessages => count > 0;

        public void AddMessage() => count++;

        public override string ToString() => count.ToString();
    }
}
