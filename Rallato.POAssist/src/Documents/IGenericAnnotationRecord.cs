namespace Rallato.POAssist.Documents
{
    /// <summary>
    /// This class is obsolete -- it is no longer used.
    /// 
    /// IGenericAnnotationRecord is a basic interface for all file-system 
    /// based (non-DB stored) annotation files.
    ///
    /// It is inteded for implementation by all Annotation classes that need a 
    /// light-weight persistance. This reflects a general idea in response to 
    /// Imaging support -- 
    /// </summary>
    /// <remarks>
    /// All security issues (i.e. saving files) is left for implementation
    /// </remarks>
    public interface IGenericAnnotationRecord
    {
        int Key { get;}
        byte Data { get; set; }
        bool Load(int key);
        bool Save();
        bool Update();
        bool Delete();
    }
}
