namespace GALROZO.brineBex {
    internal  class DsZatrudnienie {
        public DsZatrudnienie() {
        }
    }
}
