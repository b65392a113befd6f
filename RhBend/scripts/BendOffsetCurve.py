# -*- coding: utf-8 -*-
# 曲線をXY平面内で指定の側へオフセットし、指定の名前で登録する。
# RhBend の OffsetCurve_Script から -RunPythonScript で呼ばれ、引数（曲線のID 距離 側の点x,y,z 名前）が
# 各プロンプトに答える。
import Rhino
import scriptcontext


def BendOffsetCurve():
    doc = scriptcontext.doc
    rc, objref = Rhino.Input.RhinoGet.GetOneObject("オフセットする曲線", False, Rhino.DocObjects.ObjectType.Curve)
    if rc != Rhino.Commands.Result.Success:
        return rc
    rc, distance = Rhino.Input.RhinoGet.GetNumber("オフセット距離", False, 0.0)
    if rc != Rhino.Commands.Result.Success:
        return rc
    rc, side_pt = Rhino.Input.RhinoGet.GetPoint("オフセットする側の点", False)
    if rc != Rhino.Commands.Result.Success:
        return rc
    rc, name = Rhino.Input.RhinoGet.GetString("生成曲線の名前", False, "")
    if rc != Rhino.Commands.Result.Success:
        return rc

    # 呼び出し側は名前で生成曲線を探すので、以前にこの名前を持っていたオブジェクトから名前を外す。
    for obj in doc.Objects:
        if obj.Attributes.Name == name:
            obj.Attributes.Name = ""
            obj.CommitChanges()

    curves = objref.Curve().Offset(side_pt, Rhino.Geometry.Vector3d.ZAxis, distance,
                                   doc.ModelAbsoluteTolerance, Rhino.Geometry.CurveOffsetCornerStyle.Sharp)
    if curves is None:
        return Rhino.Commands.Result.Failure
    for crv in curves:
        obj = doc.Objects.Find(doc.Objects.AddCurve(crv))
        obj.Attributes.Name = name
        obj.CommitChanges()
    doc.Views.Redraw()
    return Rhino.Commands.Result.Success


BendOffsetCurve()
