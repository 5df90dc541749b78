using System.Collections.Generic;
using System.Drawing;

namespace lorreBex.Properties
{
    /// <summary>
    /// The images the main window's Designer names. The original artwork is not in the repository:
    /// each is a plain placeholder of the size of the control that shows it, labelled with its
    /// resource name so the buttons stay recognisable.
    /// </summary>
    internal class Resources
    {
        private static readonly Dictionary<string, Bitmap> m_cache = new Dictionary<string, Bitmap>();

        internal static Bitmap Group_596 => Placeholder("Group_596", 160, 99);
        internal static Bitmap Group_597 => Placeholder("Group_597", 160, 99);
        internal static Bitmap _01프로필아이콘 => Placeholder("_01프로필아이콘", 30, 30);
        internal static Bitmap _02새로고침 => Placeholder("_02새로고침", 15, 15);
        internal static Bitmap _05_ => Placeholder("_05_", 15, 15);
        internal static Bitmap _06x => Placeholder("_06x", 15, 15);
        internal static Bitmap _14영역닫기 => Placeholder("_14영역닫기", 10, 27);
        internal static Bitmap _2222파일목록 => Placeholder("_2222파일목록", 580, 266);
        internal static Bitmap icon_search => Placeholder("icon_search", 12, 12);
        internal static Bitmap next => Placeholder("next", 27, 27);
        internal static Bitmap wb_close => Placeholder("wb_close", 18, 18);
        internal static Bitmap 결재대기 => Placeholder("결재대기", 71, 71);
        internal static Bitmap 결재선관리1 => Placeholder("결재선관리1", 76, 78);
        internal static Bitmap 결재요청 => Placeholder("결재요청", 71, 71);
        internal static Bitmap 그룹추가1 => Placeholder("그룹추가1", 74, 26);
        internal static Bitmap 나의_전자지갑_디렉토리_목록 => Placeholder("나의_전자지갑_디렉토리_목록", 152, 13);
        internal static Bitmap 나의_주소록 => Placeholder("나의_주소록", 63, 13);
        internal static Bitmap 도움말 => Placeholder("도움말", 20, 20);
        internal static Bitmap 배포관리_파일관리_버튼영역 => Placeholder("배포관리_파일관리_버튼영역", 570, 84);
        internal static Bitmap 부가서비스 => Placeholder("부가서비스", 76, 17);
        internal static Bitmap 사용자추가1 => Placeholder("사용자추가1", 84, 26);
        internal static Bitmap 삭제2 => Placeholder("삭제2", 57, 59);
        internal static Bitmap 새파일 => Placeholder("새파일", 62, 26);
        internal static Bitmap 새폴더 => Placeholder("새폴더", 62, 26);
        internal static Bitmap 시스템설정 => Placeholder("시스템설정", 78, 17);
        internal static Bitmap 업무망_인터넷망 => Placeholder("업무망_인터넷망", 160, 72);
        internal static Bitmap 영역닫기 => Placeholder("영역닫기", 10, 27);
        internal static Bitmap 영역닫기_상 => Placeholder("영역닫기_상", 27, 10);
        internal static Bitmap 인터넷망_업무망 => Placeholder("인터넷망_업무망", 160, 72);
        internal static Bitmap 저작권운영현황1 => Placeholder("저작권운영현황1", 89, 78);
        internal static Bitmap 전체삭제2 => Placeholder("전체삭제2", 57, 59);
        internal static Bitmap 전체회수2 => Placeholder("전체회수2", 57, 59);
        internal static Bitmap 파일_목록 => Placeholder("파일_목록", 51, 13);
        internal static Bitmap 파일공유 => Placeholder("파일공유", 142, 25);
        internal static Bitmap 파일복사 => Placeholder("파일복사", 72, 23);
        internal static Bitmap 파일삭제2 => Placeholder("파일삭제2", 57, 59);
        internal static Bitmap 파일이동 => Placeholder("파일이동", 72, 23);
        internal static Bitmap 파일전송3 => Placeholder("파일전송3", 71, 71);
        internal static Bitmap 파일전송4 => Placeholder("파일전송4", 57, 59);
        internal static Bitmap 폴더복사 => Placeholder("폴더복사", 72, 23);
        internal static Bitmap 폴더삭제2 => Placeholder("폴더삭제2", 57, 59);
        internal static Bitmap 폴더이동 => Placeholder("폴더이동", 72, 23);
        internal static Bitmap 회수2 => Placeholder("회수2", 56, 59);

        private static Bitmap Placeholder(string _name, int _width, int _height)
        {
            lock (m_cache)
            {
                Bitmap image;
                if (m_cache.TryGetValue(_name, out image))
                {
                    return image;
                }
                image = new Bitmap(_width, _height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.FromArgb(236, 240, 245));
                    g.DrawRectangle(Pens.SteelBlue, 0, 0, _width - 1, _height - 1);
                    if (_width >= 24 && _height >= 12)
                    {
                        using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
                        {
                            g.DrawString(_name.Trim('_').Replace('_', ' '), font, Brushes.DimGray, new RectangleF(1, 1, _width - 2, _height - 2));
                        }
                    }
                }
                m_cache[_name] = image;
                return image;
            }
        }
    }
}
