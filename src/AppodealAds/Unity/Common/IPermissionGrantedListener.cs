/*
 * Receives an integer result code for each of two permission requests: writing to external storage
 * and coarse location.
 */
namespace AppodealAds.Unity.Common
{
    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }
}
