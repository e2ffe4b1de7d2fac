namespace oblaria
{
  /// <summary>
  /// CLASS to Store metadata of QueuElement
  /// </summary>
  internal class QueueMetadata
  {
    /// <summary>
    /// Holds the two values given at construction. Nothing here checks them.
    /// </summary>
    public int idInArrayList;
    public int size;
    public QueueMetadata(int idInArrayList_, int size_)
    {
      idInArrayList = idInArrayList_;
      size = size_;
    }
  }
}
