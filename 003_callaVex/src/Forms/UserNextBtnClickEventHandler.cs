using System;

namespace callaVex.Forms {
    // 폼이 넘어갈 때 인스톨되어진 리스트를 전달해 주는 EventHandler
    public delegate void UserNextBtnClickEventHandler(object sender, NextBtnClickEventArgs e);
}
