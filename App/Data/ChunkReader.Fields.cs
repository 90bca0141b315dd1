namespace App.Data {
    public partial class ChunkReader {
        private SocketStreamAdapter u;
    }
}
