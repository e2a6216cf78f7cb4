namespace RENLEZA.Win.UI.Common
{
    public class Module
    {
        public string Id { get; set; }

        public bool Excluded { get; set; }

        public int Index { get; set; }

        public Module() { } // Need default constructor for XML-Serialization   
    }
}
