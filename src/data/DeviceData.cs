/*
 * Pairs a reading's envelope, which can be null, with its data.
 */
namespace DosismessgeraetFormsApp.data
{
    public class DeviceData<T>
    {
        public DataEnvelope envelope;
        public T data;
    }
}
