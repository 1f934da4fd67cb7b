-- Esquema de la base de datos notas_alumnos: ./run.sh start lo crea cuando la base no existe.
CREATE TABLE asignaturas (
    id_asignatura integer PRIMARY KEY,
    nombre        varchar(50)
);
CREATE TABLE alumnos (
    id_alumno integer PRIMARY KEY,
    nombre    varchar(50)
);
CREATE TABLE alums_asigs (
    id_alumno     integer REFERENCES alumnos,
    id_asignatura integer REFERENCES asignaturas,
    nota          numeric(4,2),
    PRIMARY KEY (id_alumno, id_asignatura)
);
