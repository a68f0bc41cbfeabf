namespace MonitorLIB
{
    public class SlotSW
    {
        /// <summary>
        /// Identificador do token; valor individualizado para cada token
        /// </summary>
        public ulong SlotID { get; set; }
        /// <summary>
        /// Nome (descrição) do slot
        /// </summary>
        public string SlotName { get; set; }
        /// <summary>
        /// Nome (descrição) do token presente no slot.
        /// </summary>
        public string TokenLabel { get; set; }
        public string ManufacterID { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// Distinguishes a card from a token.
        /// </summary>
        public MidiaType type { get; set; }
        /// <summary>
        /// Tells whether a token is currently inserted in the slot.
        /// </summary>
        public bool isPresent { get; set; }
    }
}
