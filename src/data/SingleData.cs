/*
 * One record: number, session, dose, temp and humid, as read or exported.
 */
namespace DosismessgeraetFormsApp.data
{
    public class SingleData
    {
        public int number;
        public int session;
        public float dose;
        public float temp;
        public float humid;
    }
}
