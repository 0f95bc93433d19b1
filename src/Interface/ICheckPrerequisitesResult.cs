/*
 * The contract for a prerequisite check result: a met flag plus error text.
 */
namespace mps.client.mfp.deployment.common.Interface
{
    public interface ICheckPrerequisitesResult
    {
        bool PrerequisitesMet { get; set; }
        string Error { get; set; }
    }
}
