namespace eShop5POS.Device
{
    internal partial class Null : IReadWriter
    {

        /// <summary>
        /// Reports false instead of setting a password.
        /// </summary>
        public bool SetIcrwPass()
        {
            return false;
        }
    }
}
