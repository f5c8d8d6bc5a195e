/*
 * Runs FrmChangeAddress with command 52. Setting Name makes the inherited Load read its texts from
 * this form's own ini section.
 */
namespace EvtaLia._5
{
    //交换两个已有的DALI短地址
    public class FrmReplaceAddress : FrmChangeAddress
    {
        public FrmReplaceAddress(int orgAddress, int targetAddress, DALI dl) : base(dl, orgAddress, targetAddress, 52)
        {
            this.Name = "FrmReplaceAddress";
            this.Text = "Replace address";
        }
    }
}
