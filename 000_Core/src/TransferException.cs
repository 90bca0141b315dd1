namespace y
{
    public class TransferException : System.Exception
    {
        
    }
}
