namespace lorreBex
{
    /// <summary>
    /// "저작권 운영 현황": the copyright requests the user made and where each stands.
    /// </summary>
    public class lorrebexPermissionRequestListForm : lorreBexApprovalListForm
    {
        public lorrebexPermissionRequestListForm() : base(1, 1)
        {
            Text = "저작권 운영 현황";
        }
    }
}
