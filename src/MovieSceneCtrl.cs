/*
 * Finds the movie played before a scene through two tables. GetMovieID maps a trigger type and
 * scene to a movie id through MovieStart. GetAllMovie then appends every Movie row with that id to
 * the caller's list.
 */
using System.Collections.Generic;

/// <summary>
/// 场景前的剧情动画：MovieStart 表（Type 触发类型，Scene 场景，Movie 动画）找动画，Movie 表按 Movie 列取全部事件行
/// </summary>
public class MovieSceneCtrl
{
    /// <summary>
    /// 取场景的动画ID，没有返回-1
    /// </summary>
    public static int GetMovieID(int type, int sceneId)
    {
        ExlData_bw data = ExlDataMgr.MovieStart;
        int typeField, sceneField, movieField;
        // A missing table or column gives -1, the same result as no matching row.
        if (data == null || !data.GetFieldByName("Type", out typeField) || !data.GetFieldByName("Scene", out sceneField) || !data.GetFieldByName("Movie", out movieField))
        {
            return -1;
        }
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow_bw row = data.GetRowByNum(i);
            // The first row matching both type and scene wins; later duplicates are ignored.
            if ((int)row.GetRowField(typeField) == type && (int)row.GetRowField(sceneField) == sceneId)
            {
                return (int)row.GetRowField(movieField);
            }
        }
        return -1;
    }

    /// <summary>
    /// 取动画的全部事件行
    /// </summary>
    public static void GetAllMovie(int movieId, List<ExlRow_bw> list)
    {
        ExlData_bw data = ExlDataMgr.Movie;
        int movieField;
        if (data == null || !data.GetFieldByName("Movie", out movieField))
        {
            return;
        }
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow_bw row = data.GetRowByNum(i);
            // Rows are appended in table order, and the list is not cleared first, so entries
            // already in it remain.
            if ((int)row.GetRowField(movieField) == movieId)
            {
                list.Add(row);
            }
        }
    }
}
